namespace Telbezo.Palplus.Integration.Driver
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    ///   Definition for a PalPlus Activity
    /// </summary>
    public interface IActivityDefinition : IParameterDefinitionContainer
    {
        /// <summary>
        /// Gets a value indicating whether the activity is concurrently executable.
        /// </summary>
        /// <value>
        /// <c>true</c> if the activity is concurrently executable; <c>false</c> otherwise.
        /// </value>
        bool IsConcurrentlyExecutable { get; }
    }

    /// <summary>
    ///   A generic driver object.
    /// </summary>
    /// <remarks>
    ///   Generic object representing a driver object. For example for a activity, for either a tube or a module.
    /// </remarks>
    public interface IDriverObject
    {
        /// <summary>
        ///   Gets the object id.
        /// </summary>
        /// <value> The object id. </value>
        System.Guid ObjectId { get; }

        /// <summary>
        ///   Gets the object name.
        /// </summary>
        /// <value> The object name. </value>
        string Name { get; }

        /// <summary>
        ///   Gets the object type name.
        /// </summary>
        /// <value> The name of the object type. </value>
        string TypeName { get; }

        /// <summary>
        ///   Gets the object description.
        /// </summary>
        /// <value> The object description. </value>
        string Description { get; }

        /// <summary>
        ///   Gets or sets the parameter value with specified name.
        /// </summary>
        /// <param name="parameterName"> Name of the parameter. </param>
        /// <returns> Parameter value </returns>
        object this[string parameterName] { get; set; }

        /// <summary>
        ///   Gets a value of specified type for a specified parameter name.
        /// </summary>
        /// <typeparam name="T"> The type of the value. </typeparam>
        /// <param name="parameterName"> Name of the parameter. </param>
        /// <returns> </returns>
        T GetValue<T>(string parameterName);

        /// <summary>
        ///   Gets the name of the parameter options enumeration.
        /// </summary>
        /// <value> The name of the parameter options enumeration. </value>
        object GetOptionsEnumerationName(string parameterName);

        /// <summary>
        ///   Gets the parameters of this object.
        /// </summary>
        /// <value> The parameter collection. </value>
        IParameterCollection Parameters { get; }

        /// <summary>
        ///   Gets the parameter definitions.
        /// </summary>
        /// <value> Parameter definition collection. </value>
        IParameterDefinitionContainer Definition { get; }
    }

    /// <summary>
    /// Represents a device or a pipette.
    /// </summary>
    public interface IModule : IModuleReference
    {
        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <returns>ParameterCollection.</returns>
        ParameterCollection GetParameters();

        /// <summary>
        ///   Gets the description.
        /// </summary>
        /// <value> The description. </value>
        string Description { get; }

        /// <summary>
        /// Gets or sets the parameter value of the specified name. 
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        object this[string parameterName] { get; set; }

        /// <summary>
        /// Gets the name of the parameter options enumeration.
        /// </summary>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>System.Object.</returns>
        object GetOptionsEnumerationName(string parameterName);

        /// <summary>
        /// Gets the value of the parameter with the provided name.
        /// </summary>
        /// <typeparam name="T">Type of the return value.</typeparam>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>Value of the parameter</returns>
        T GetValue<T>(string parameterName);

        /// <summary>
        ///   Gets the parameters.
        /// </summary>
        /// <value> The parameter collection. </value>
        IParameterCollection Parameters { get; }

        /// <summary>
        /// Gets the child modules.
        /// </summary>
        /// <value>The children.</value>
        IEnumerable<IModuleReference> Children { get; }

        /// <summary>
        /// Gets the filtered children.
        /// </summary>
        /// <param name="predicateFilter">Filter predicate.</param>
        /// <returns>IEnumerable&lt;IPalPlusModule&gt;.</returns>
        IEnumerable<IModuleReference> GetChildren(System.Predicate<IModuleReference> predicateFilter);

        /// <summary>
        /// Gets the child by name.
        /// </summary>
        /// <param name="moduleName">Name of the module.</param>
        /// <returns>IPalPlusModule.</returns>
        IModuleReference GetChildByName(string moduleName);

        /// <summary>
        /// Gets the children by module name.
        /// </summary>
        /// <param name="moduleType">Type of the module.</param>
        IEnumerable<IModuleReference> GetChildrenByType(string moduleType);

        /// <summary>
        /// Gets the child objects of type IModule.
        /// </summary>
        /// <param name="predicateFilter">Filter predicate.</param>
        /// <returns>IEnumerable&lt;IPalPlusModule&gt;.</returns>
        IEnumerable<IModule> GetChildObjects(System.Predicate<IModuleReference> predicateFilter);

        /// <summary>
        /// Gets the typed child objects.
        /// </summary>
        /// <typeparam name="T">Requested type derived from IPalPlusModule.</typeparam>
        /// <returns>IEnumerable&lt;IPalPlusModule&gt;.</returns>
        IEnumerable<T> GetChildObjects<T>() where T : IModule;

        /// <summary>
        ///   Gets the definition.
        /// </summary>
        /// <value> The definition. </value>
        IParameterDefinitionContainer Definition { get; }
    }

    /// <summary>
    /// Network settings of a device, exposed read-only.
    /// </summary>
    public interface INetworkInformation
    {
        /// <summary>
        /// Tells whether the address fields were assigned by DHCP.
        /// </summary>
        bool UseDHCP { get; }

        /// <summary>
        /// Addresses and masks are plain strings; this interface does not parse or check them.
        /// </summary>
        string IPAddress { get; }

        string SubnetMask { get; }

        string DefaultGateway { get; }

        string NameServer1 { get; }

        string NameServer2 { get; }

        /// <summary>
        /// Tells whether name servers are obtained dynamically instead of from NameServer1 and
        /// NameServer2.
        /// </summary>
        bool UseDynamicNameservers { get; }

        string MacAddress { get; }
    }
}
