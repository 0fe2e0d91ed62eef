using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Modules;
using Telbezo.Palplus.Integration.Driver.Implementation.Objects.Definitions;

namespace Telbezo.Palplus.Integration.Driver.Modules
{
    /// <summary>
    /// Represents driver model object type Dilutor
    /// </summary>
    [DriverModelObject(DriverModelObjectType.ModuleDescription, "DilutorDescription")]
    public class Dilutor : DynamicModule, IDilutor
    {
        #region Internal Constructor

        /// <summary>
        /// Dilutor is public, but the internal constructor keeps creation inside the driver
        /// assembly.
        /// </summary>
        internal Dilutor() : base() { }

        #endregion

        #region Public static Accessors

        /// <summary>
        /// Gets the type name of the driver model object type "Dilutor" as it is mapped in the driver model descriptor file
        /// </summary>
        public static string TypeName
        {
            // Must stay equal to the attribute string "DilutorDescription".
            get { return "DilutorDescription"; }
        }

        /// <summary>
        /// Reads the attribute declared on Dilutor itself.
        /// </summary>
        private static DriverModelObjectAttribute Metadata
        {
            // The [0] index throws if the attribute is removed.
            get { return typeof(Dilutor).GetCustomAttributes(typeof(DriverModelObjectAttribute), false)[0] as DriverModelObjectAttribute; }
        }

        #endregion

        #region Public Parameters(s)
        /// <summary>
        /// Gets the SyringeType property.
        /// </summary>
        /// <value>The SyringeType property.</value>
        /// <remarks>The property 'SyringeType' is mapped to the following descriptor file members:
        /// - Definition - which defines the property default value (if any)
        /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
        /// - DeviceDefinition - which serves device specific configuration capability
        /// </remarks>
    public IModuleReference SyringeType
    {
      // Returns a reference to another module, or null when it is not set. Nothing here checks the
      // referenced object.
      get {
        	IModuleReference p0;
        	return TryGetValue("SyringeType", out p0) ? p0 : null;
      }
    }
    
    
    /// <summary>
    /// Gets the ValveType property.
    /// </summary>
    /// <value>The ValveType property.</value>
    /// <remarks>The property 'ValveType' is mapped to the following descriptor file members:
    /// - Definition - which defines the property default value (if any)
    /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
    /// - DeviceDefinition - which serves device specific configuration capability
    /// </remarks>
    public IModuleReference ValveType
    {
      // Read from the Dilutor descriptor. This is separate from DilutorValveDrive.ValveType.
      get {
        	IModuleReference p0;
        	return TryGetValue("ValveType", out p0) ? p0 : null;
      }
    }
    
    
    /// <summary>
    /// Gets the FluidPort1 property.
    /// </summary>
    /// <value>The FluidPort1 property.</value>
    /// <remarks>The property 'FluidPort1' is mapped to the following descriptor file members:
    /// - Definition - which defines the property default value (if any)
    /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
    /// - DeviceDefinition - which serves device specific configuration capability
    /// </remarks>
    public string FluidPort1
    {
      // Each port is a separate key from FluidPort1 to FluidPort8, and null means that port has no
      // entry. Adding a port needs a new key and a new property, because there is no indexed
      // access.
      get {
        	string p0;
        	return TryGetValue("FluidPort1", out p0) ? p0 : null;
      }
    }
    
    
    /// <summary>
    /// Gets the FluidPort2 property.
    /// </summary>
    /// <value>The FluidPort2 property.</value>
    /// <remarks>The property 'FluidPort2' is mapped to the following descriptor file members:
    /// - Definition - which defines the property default value (if any)
    /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
    /// - DeviceDefinition - which serves device specific configuration capability
    /// </remarks>
    public string FluidPort2
    {
      // Null when unset.
      get {
        	string p0;
        	return TryGetValue("FluidPort2", out p0) ? p0 : null;
      }
    }
    
    
    /// <summary>
    /// Gets the FluidPort3 property.
    /// </summary>
    /// <value>The FluidPort3 property.</value>
    /// <remarks>The property 'FluidPort3' is mapped to the following descriptor file members:
    /// - Definition - which defines the property default value (if any)
    /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
    /// - DeviceDefinition - which serves device specific configuration capability
    /// </remarks>
    public string FluidPort3
    {
      // Null when unset.
      get {
        	string p0;
        	return TryGetValue("FluidPort3", out p0) ? p0 : null;
      }
    }
    
    
    /// <summary>
    /// Gets the FluidPort4 property.
    /// </summary>
    /// <value>The FluidPort4 property.</value>
    /// <remarks>The property 'FluidPort4' is mapped to the following descriptor file members:
    /// - Definition - which defines the property default value (if any)
    /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
    /// - DeviceDefinition - which serves device specific configuration capability
    /// </remarks>
    public string FluidPort4
    {
      // Null when unset.
      get {
        	string p0;
        	return TryGetValue("FluidPort4", out p0) ? p0 : null;
      }
    }
    
    
    /// <summary>
    /// Gets the FluidPort5 property.
    /// </summary>
    /// <value>The FluidPort5 property.</value>
    /// <remarks>The property 'FluidPort5' is mapped to the following descriptor file members:
    /// - Definition - which defines the property default value (if any)
    /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
    /// - DeviceDefinition - which serves device specific configuration capability
    /// </remarks>
    public string FluidPort5
    {
      // Null when unset.
      get {
        	string p0;
        	return TryGetValue("FluidPort5", out p0) ? p0 : null;
      }
    }
    
    
    /// <summary>
    /// Gets the FluidPort6 property.
    /// </summary>
    /// <value>The FluidPort6 property.</value>
    /// <remarks>The property 'FluidPort6' is mapped to the following descriptor file members:
    /// - Definition - which defines the property default value (if any)
    /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
    /// - DeviceDefinition - which serves device specific configuration capability
    /// </remarks>
    public string FluidPort6
    {
      // Null when unset.
      get {
        	string p0;
        	return TryGetValue("FluidPort6", out p0) ? p0 : null;
      }
    }
    
    
    /// <summary>
    /// Gets the FluidPort7 property.
    /// </summary>
    /// <value>The FluidPort7 property.</value>
    /// <remarks>The property 'FluidPort7' is mapped to the following descriptor file members:
    /// - Definition - which defines the property default value (if any)
    /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
    /// - DeviceDefinition - which serves device specific configuration capability
    /// </remarks>
    public string FluidPort7
    {
      // Null when unset.
      get {
        	string p0;
        	return TryGetValue("FluidPort7", out p0) ? p0 : null;
      }
    }
    
    
    /// <summary>
    /// Gets the FluidPort8 property.
    /// </summary>
    /// <value>The FluidPort8 property.</value>
    /// <remarks>The property 'FluidPort8' is mapped to the following descriptor file members:
    /// - Definition - which defines the property default value (if any)
    /// - Visualization - which binds to an id which can be used to address an specific input widget for editing the property value
    /// - DeviceDefinition - which serves device specific configuration capability
    /// </remarks>
    public string FluidPort8
    {
      // The highest port key, FluidPort8.
      get {
        	string p0;
        	return TryGetValue("FluidPort8", out p0) ? p0 : null;
      }
    }
    #endregion
    }
}
