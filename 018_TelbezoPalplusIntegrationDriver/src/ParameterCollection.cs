using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Telbezo.Palplus.Integration.Driver.Direct;
using Telbezo.Palplus.Integration.Driver.Entities;
using Telbezo.Palplus.Integration.Driver.Exceptions;
using Telbezo.Palplus.Integration.Driver.Implementation;
using Telbezo.Palplus.PalPlusApi.Serialization;
using NLog;

#pragma warning disable 1591

namespace Telbezo.Palplus.Integration.Driver
{
    /// <summary>
    ///   Stores a collection of parameters using the drivers system of units. To avoid inconsistencies
    ///   in the representation of physical quantities, setters and getters use the static UnitConverter.
    /// </summary>
    /// <seealso cref="IParameterCollection"/>
    public class ParameterCollection : IParameterCollection
    {
        /// <summary>
        ///   A logger for internal use only.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        ///   Header for the PalPlus API compliant representations of these dictionaries.
        /// </summary>
        private static readonly string Header = "ParameterCollection";

        /// <summary>
        ///   A class to store both a PalPlus value and a driver value.
        /// </summary>
        internal class ParameterValue
        {
            /// <summary>
            ///   Caches the PalPlus representation of a parameter value.
            /// </summary>
            internal object PalPlusValue;

            /// <summary>
            ///   Caches the driver representation of a parameter value.
            /// </summary>
            internal object DriverValue;

            /// <summary>
            ///   Conctructs a ParameterValue with PalPlus conform information. DriverValue and PalPlusValue 
            ///   are set to the passed value.
            /// </summary>
            /// <param name="palPlusvalue"> The PalPlus conform Parameter</param>
            internal ParameterValue(object palPlusvalue)
            {
                // With a single argument both forms are the same object, so a later change to one
                // reference is visible through both fields.
                PalPlusValue = palPlusvalue;
                DriverValue = palPlusvalue;
            }


            /// <summary>
            /// Constructs a ParameterValue containing both the driver and the PalPlus value.
            /// </summary>
            /// <param name="palPlusvalue">The PalPlus Parameter</param>
            /// <param name="driverValue">The driver parameter</param>
            internal ParameterValue(object palPlusvalue, object driverValue)
            {
                PalPlusValue = palPlusvalue;
                DriverValue = driverValue;
            }

            /// <summary>
            /// Constructs a new parameter value from an other value.
            /// </summary>
            /// <param name="value"> The parameter value to use.</param>
            internal ParameterValue(ParameterValue value)
            {
                // Only a shallow copy is made here. Both instances share the same value objects,
                // but each has its own fields, so reassigning one does not affect the other.
                PalPlusValue = value.PalPlusValue;
                DriverValue = value.DriverValue;
            }

            /// <summary>
            /// Returns a string representing the PalPlusValue
            /// </summary>
            public override string ToString()
            {
                // The PalPlus form takes precedence, and the driver form is used only when the
                // PalPlus value is null. Collection ToString output relies on this.
                if(PalPlusValue !=null)
                {
                    return PalPlusValue.ToString();
                }
                if (DriverValue != null)
                {
                    return DriverValue.ToString();
                }
                return base.ToString();
            }
        }

        /// <summary>
        ///   Caches the internal representation of parameters.
        /// </summary>
        private readonly Dictionary<string, ParameterValue> parameters = new Dictionary<string, ParameterValue>();

        /// <summary>
        /// Internally used to transfer all stored pal plus values.
        /// </summary>
        internal IDriverObject Parent;

        #region SampleLocation Helpers

        /// <summary>
        /// Internally used to access the Sample Position.
        /// </summary>
        internal ISamplePosition SampleLocation { get; set ;}

        #endregion

        /// <summary>
        ///   Creates an empty collection.
        /// </summary>
        public ParameterCollection()
        {
        }

        /// <summary>
        ///   Creates an empty collection initialized with a sample position.
        /// </summary>
        public ParameterCollection(ISamplePosition position)
        {
            SetLocation(position);
        }

        /// <summary>
        ///   Internally used to create a dictionary with all PalPlus values.
        /// </summary>
        /// <returns>Dictionary containing the PalPlus representation of the defined parameters.</returns>
        public Dictionary<string, object> ToPalPlusDictionaryValues()
    {
           // Only the PalPlus forms are exported here, so the driver-side wrappers (Quantity,
           // vectors, references) are lost in this dictionary.
           return parameters.ToDictionary(key => key.Key, value => value.Value.PalPlusValue);
        }

        /// <summary>
        ///   Internally used to generate a ParameterCollection from an IDictionary&gt;string, object&lt;.
        /// </summary>
        /// <remarks>
        ///   The collection must contain values with valid PalPlus units.
        /// </remarks>
        public static ParameterCollection FromPalPlusDictionaryValues(IDictionary<string, object> dataDict)
        {
            var result = new ParameterCollection();
            foreach (var pair in dataDict)
            {
                // Entries with a null value are dropped, so a key that was null in the dictionary
                // will not be present in the result at all.
                if (pair.Value == null)
                {
                    continue;
                }

                // This goes through the internal setter, which rebuilds the driver form for
                // Base.Units.Quantity and replaces a MachineObjectReference with its Address.
                result.SetValueObjectInternal(pair.Key, pair.Value);
            }
            return result;
        }

        /// <summary>
        ///   Returns the value of the parameter <paramref name="parameterName" /> by calling the <see cref="GetValue(string)"/>.
        /// </summary>
        /// <param name="parameterName"> The Parameter Name. </param>
        public object this[string parameterName]
        {
            get
            {
                ParameterValue pV = GetParameterValueObject(parameterName);
                if (pV == null)
                {
                    return null;
                }
                // The indexer returns the driver form as it was stored, with no unit conversion.
                // The typed GetValue overloads go through UnitConverter instead.
                return pV.DriverValue;
            }
            set
            {
                // Setting through the indexer passes through the type check in SetValue(string,
                // object), so unsupported types throw DriverException.
                SetValue(parameterName, value);
            }
        }

        /// <summary>
        ///   Clears all the parameters in the collection
        /// </summary>
        public void Clear()
        {
            parameters.Clear();
        }

        /// <summary>
        ///   Gets a list of parameter names that have been set / stored in the collection.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<string> ParameterNames
        {
            // This is a live view of the dictionary keys. Changing the collection while
            // enumerating it throws InvalidOperationException.
            get { return parameters.Keys; }
        }

        /// <summary>
        ///   Gets the count of parameters that have been set in the collection.
        /// </summary>
        /// <returns></returns>
        public int Count
        {
            get { return parameters.Count; }
        }

        /// <summary>
        ///   Creats a new collection from a different one, preserving all
        ///   representation parameters.
        /// </summary>
        public ParameterCollection(ParameterCollection other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Copying entry by entry keeps both forms of each value, which a round trip through
            // the PalPlus dictionary would not do.
            SetValues(other);
        }

        /// <summary>
        ///   Copies all values from another collection into this one,
        ///   overwriting any existing values.
        /// </summary>
        public void SetValues(ParameterCollection other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            foreach (var entry in other.parameters)
            {
                // Each entry is wrapped in a new ParameterValue, so later assignments in one
                // collection do not change the other, although the value objects are still shared.
                // Keys that exist only here are kept.
                parameters[entry.Key] = new ParameterValue(entry.Value);
            }
        }

        /// <summary>
        ///   Internal setter method that ensures that the value is
        ///   transformed in PalPlus compliant units.
        /// </summary>
        internal void SetValueObjectInternal(string parameterName, object palPlusValueObject)
        {
            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }

            // Enssure that IModulReferences are internally transformed to their address Uri 
            if (palPlusValueObject is Base.Units.Quantity)
            {
                // The driver form is rebuilt from the base quantity so that typed Quantity reads
                // can cast DriverValue directly.
                parameters[parameterName] = new ParameterValue(palPlusValueObject, new Quantity((Base.Units.Quantity) palPlusValueObject));         
            }
            else if (palPlusValueObject is Base.MachineObjectReference)
            {
                // Only the Address is kept, in both forms. Reading it back as IModuleReference
                // rebuilds the reference from that Uri.
                parameters[parameterName] = new ParameterValue(((Base.MachineObjectReference)palPlusValueObject).Address);
            }
            else
            {
                parameters[parameterName] = new ParameterValue(palPlusValueObject);
            }
        }

        /// <summary>
        ///   Internal setter method that ensures that the value is
        ///   transformed in PalPlus compliant units.
        /// </summary>
        internal void SetValueObjectInternal(string parameterName, object palPlusValueObject, object driverValueObject)
        {
            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }
            // The caller owns the consistency between the two forms; nothing here checks that they
            // describe the same value.
            parameters[parameterName] = new ParameterValue(palPlusValueObject, driverValueObject);
        }

        #region SampleLocation Helpers

        /// <summary>
        ///   Sets the location of the sample / sample vial.
        /// </summary>
        /// <param name="position">labware coordinate of the sample/vial.</param>
        public void SetLocation(ISamplePosition position)
        {
            // SampleLocation is assigned before the two keys are stored, and position must be
            // non-null or the TrayAddress access throws. GetLocation reads back only the keys and
            // does not use this property.
            SampleLocation = position;
            SetValue("sampleRack", position.TrayAddress);
            SetValue("sampleIndex", position.Index);
        }

        /// <summary>
        ///   Returns the sample location.
        /// </summary>
        /// <param name="configurationService">configuration service so we can get the vial from the rack</param>
        /// <returns>null if this value has never been set.</returns>
        public ISamplePosition GetLocation(IPalPlusConfigurationService configurationService)
        {
            // A missing rack key makes TryGetValue leave default(Uri), which is null, so "never
            // set" is detected here before the index is read.
            Uri address = GetValue<Uri>("sampleRack");
            if (address==null)
            {
                return null;
            }
            // A missing index silently reads back as 0.
            int index = GetValue<int>("sampleIndex");

            // This is a direct cast, so any IPalPlusConfigurationService that is not a
            // PalPlusConfigurationBaseService throws InvalidCastException.
            var configurationBaseService = (PalPlusConfigurationBaseService)configurationService;
            return configurationBaseService.GetVial(address, index);
        }
        #endregion

        #region Basic Types Setter

        ///<summary>
        /// Sets the value parameter on a collection.
        /// </summary>
        /// <param name="parameterName">The values key.</param>
        /// <param name="value">The value to be set.</param>
        public void SetValue(string parameterName, object value)
        {
            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }

            // Null passes the check and is stored as a null value, while any other
            // non-IConvertible type outside this list is rejected. IModule passes the check but
            // has no branch of its own below, so it is stored in a single form.
            if (!(value is IConvertible) && !(value is IModule) && !(value is IModuleReference) && !(value is Guid) && !(value is Uri) && !(value is Quantity) && !(value is EuclideanVector) && !(value is EuclideanCuboid) && value!=null)
            {
                throw new DriverException(string.Format("Parameter [{0}] specified value type [{1}] is not supported.", parameterName, value.GetType()));
            }

            // Each value is cast to its static type so that the matching typed overload is chosen.
            // Without the cast this method would call itself again.
            if (value is Uri)
            {
                SetValue(parameterName, (Uri)value);
            }
            else if (value is IModuleReference)
            {
                SetValue(parameterName, (IModuleReference)value);
            }
            else if (value is Quantity)
            {
                SetValue(parameterName, (Quantity)value);
            }
            else if (value is EuclideanVector)
            {
                SetValue(parameterName, (EuclideanVector)value);
            }
            else if (value is EuclideanCuboid)
            {
                SetValue(parameterName, (EuclideanCuboid)value);
            }
            else
            {
                SetValueObjectInternal(parameterName, value);
            }
        }

        ///<summary>
        /// Sets the value parameter on a collection, the value is converted using the standard unit for this value.
        /// </summary>
        /// <param name="parameterName">The values key.</param>
        /// <param name="value">The Quantity to be set.</param>
        public void SetValue(string parameterName, double value)
        {
            SetValueObjectInternal(parameterName, value);
        }

        /// <summary>
        /// Sets a module reference.
        /// </summary>
        /// <param name="parameterName">the key of the reference</param>
        /// <param name="value">the module ref</param>
        public void SetValue(string parameterName, IModuleReference value)
        {
            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }

            // A vial reference is stored whole in both forms, unlike other references, which keep
            // only their Address on the PalPlus side.
            if (value is IVialReference)
            {
                var vialReference = (IVialReference)value;
                SetValueObjectInternal(parameterName, vialReference, vialReference);
            }
            else
            {
                // For a null reference the PalPlus form is null but the key is still stored, so
                // HasParameter returns true while the value reads as null.
                SetValueObjectInternal(parameterName, value != null ? value.Address : null, value);
            }
        }

        ///<summary>
        /// Sets a Guid
        /// </summary>
        /// <param name="parameterName">the key</param>
        /// <param name="value">the Guid</param>
        [Obsolete("Please use SetValue(string, Uri) instead.", false)]
        public void SetValue(string parameterName, Guid value)
        {
            SetValueObjectInternal(parameterName, value);
        }

        ///<summary>
        /// Sets an URI.
        /// </summary>
        /// <param name="parameterName">the key</param>
        /// <param name="value">the value</param>
        public void SetValue(string parameterName, Uri value)
        {
            SetValueObjectInternal(parameterName, value);
        }

        ///<summary>
        /// Sets a float.
        /// </summary>
        /// <param name="parameterName">the key</param>
        /// <param name="value">the value</param>
        public void SetValue(string parameterName, float value)
        {
            SetValueObjectInternal(parameterName, value);
        }

        ///<summary>
        /// Sets an int.
        /// </summary>
        /// <param name="parameterName">the key</param>
        /// <param name="value">the value</param>
        public void SetValue(string parameterName, int value)
        {
            SetValueObjectInternal(parameterName, value);
        }

        ///<summary>
        /// Sets a bool.
        /// </summary>
        /// <param name="parameterName">the key</param>
        /// <param name="value">the value</param>
        public void SetValue(string parameterName, bool value)
        {
            SetValueObjectInternal(parameterName, value);
        }

        ///<summary>
        /// Sets a string.
        /// </summary>
        /// <param name="parameterName">the key</param>
        /// <param name="value">the value</param>
        public void SetValue(string parameterName, string value)
        {
            SetValueObjectInternal(parameterName, value);
        }

        #endregion

        #region (Type safe?) Setters

        ///<summary>
        /// Sets the value parameter on a collection, the value is converted to the provided unit.
        /// </summary>
        /// <param name="parameterName">The values key.</param>
        /// <param name="value">The value to be set.</param>
        /// <param name="unit">The unit in which the value should be stored.</param>
        public void SetValue(string parameterName, double value, string unit)
        {
            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }
            // An empty unit stores a plain double with no Quantity, and GetUnit later reports
            // whatever UnitConverter returns for a bare number.
            if (string.IsNullOrEmpty(unit))
            {
                SetValue(parameterName, value);
            }
            else
            {
                SetValue(parameterName, new Quantity(value, unit));
            }
        }


        /// <summary>
        /// Sets a quantity.
        /// </summary>
        /// <param name="parameterName">The parameter to store to</param>
        /// <param name="quantity">The quantity</param>
        public void SetValue(string parameterName, Quantity quantity)
        {
            // The PalPlus form is the underlying QuantityObject and the driver form is the
            // wrapper. A null quantity throws NullReferenceException here, and the same applies to
            // the vector and cuboid setters.
            SetValueObjectInternal(parameterName, quantity.QuantityObject, quantity);
        }

        /// <summary>
        /// Sets a vector.
        /// </summary>
        /// <param name="parameterName">The parameter to store to</param>
        /// <param name="vector">The vector</param>
        public void SetValue(string parameterName, EuclideanVector vector)
        {
            SetValueObjectInternal(parameterName, vector.VectorObject, vector);
        }

        /// <summary>
        /// Sets a cuboid.
        /// </summary>
        /// <param name="parameterName">The parameter to store to</param>
        /// <param name="cuboid">The cuboid</param>
        public void SetValue(string parameterName, EuclideanCuboid cuboid)
        {
            SetValueObjectInternal(parameterName, cuboid.CuboidObject, cuboid);
        }

        #endregion

        #region Typed Getters

        ///<summary>
        /// Return the value of the parameter with key <paramref name="parameterName"/>
        /// </summary>
        /// <param name="parameterName">The key to look for.</param>
        /// <typeparam name="T">The return type.</typeparam>
        /// <returns>The parameter as the desired type</returns>
        public T GetValue<T>(string parameterName)
        {
            T resultValue;
            // The bool result is discarded, so a missing key returns default(T), for example 0 or
            // null, without any error. Type mismatches still throw DriverException.
            TryGetValue(parameterName, out resultValue);
            return resultValue;
        }

        /// <summary>
        ///   Attempts to read the desired parameter as the type specified.
        /// </summary>
        /// <param name="parameterName">Name / Key of the desired parameter</param>
        /// <param name="resultValue">The found value</param>
        /// <typeparam name="T">Expected type of the parameter</typeparam>
        /// <exception cref="PalPlusBaseException">The parameter type could not be converted</exception>
        /// <returns>true if successfull</returns>
        public bool TryGetValue<T>(string parameterName, out T resultValue)
        {
            return TryGetValueInternal(parameterName, out resultValue);
        }

        /// <summary>
        /// Internal try pattern compatible implementation for TryGetValue
        /// </summary>
        /// <param name="parameterName">The key for the value</param>
        /// <param name="resultValue">The result</param>
        /// <typeparam name="T">The expected type</typeparam>
        /// <exception cref="PalPlusBaseException">Thrown if the value could not be converted into the specified type.</exception>
        
        private bool TryGetValueInternal<T>(string parameterName, out T resultValue)
        {
            ParameterValue pV;

            // A null parameterName throws ArgumentNullException from the dictionary lookup.
            if (!parameters.TryGetValue(parameterName, out pV))
            {
                resultValue = default(T);
                return false;
            }

            try
            {
                if (typeof(T) == typeof(Quantity))
                {
                    // For wrapper types the driver form is cast directly with no conversion. A
                    // mismatch throws InvalidCastException, which the catch below turns into
                    // DriverException.
                    resultValue = (T)pV.DriverValue;
                    return true;
                }
                if (typeof(T) == typeof(EuclideanVector))
                {
                    resultValue = (T)pV.DriverValue;
                    return true;
                }

                if (typeof(T) == typeof(EuclideanCuboid))
                {
                    resultValue = (T)pV.DriverValue;
                    return true;
                }

                // Convert to IModules
                if (typeof(T) == typeof(IModule))
                {
                    resultValue = (T)pV.DriverValue;
                    return true;
                }

                // Convert to ModuleRefences
                if (typeof(T) == typeof(IModuleReference))
                {
                    // A reference that was stored as its bare address (for example via
                    // MachineObjectReference or XML loading) is rebuilt here from the Uri.
                    if (pV.DriverValue is Uri)
                    {
                        resultValue = (T)(object)ModuleReference.FromAddress((Uri)pV.DriverValue);
                        return true;
                    }
                    resultValue = (T)pV.DriverValue;
                    return true;
                }

                // Convert to Uris
                if (typeof(T) == typeof(Uri))
                {
                    resultValue = (T)pV.DriverValue;
                    return true;
                }

            }
            catch (InvalidCastException castException)
            {
                throw new DriverException(String.Format("The parameter type {0} is not of the requested type {1}.", pV.DriverValue != null ? pV.DriverValue.GetType().Name : "none", typeof(T)), castException);
            }

            // All other types are read from the PalPlus form after conversion. The check is exact,
            // so a stored int requested as double throws instead of widening.
            object rawUnit = UnitConverter.ToValue(pV.PalPlusValue);


            // A null converted value fails the "is T" test, so a stored null throws here even for
            // reference types, unlike the cast branches above.
            if (!(rawUnit is T))
            {
                throw new DriverException(String.Format("The parameter type {0} is not of the requested type {1}.", rawUnit!=null?rawUnit.GetType().Name:"none", typeof(T)));
            }
            resultValue = (T)rawUnit;
            return true;
        }

        #endregion

        /// <summary>
        ///   Gets the parameter object for a named parameter.
        /// </summary>
        internal ParameterValue GetParameterValueObject(string parameterName)
        {
            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }

            ParameterValue value;
            if (!parameters.TryGetValue(parameterName, out value))
            {
                return null;
            }
            return value;
        }


        ///<summary>
        /// Gets a value as an object most of the time it will be an IConvertible
        /// </summary>
        /// <param name="parameterName">The key</param>
        /// <returns>The object stored or null if the key does not exists.</returns>
        public object GetValue(string parameterName)
        {
            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }
            ParameterValue pV = GetParameterValueObject(parameterName);
            if (pV == null)
            {
                return null;
            }

          // Vectors and cuboids are returned as their driver wrappers, while everything else is
          // converted from the PalPlus form. Quantities therefore come back as whatever
          // UnitConverter.ToValue yields, not as Quantity.
          if (pV.DriverValue is EuclideanVector)
          {
            return pV.DriverValue;
          }
          if (pV.DriverValue is EuclideanCuboid)
          {
            return pV.DriverValue;
          }

          return UnitConverter.ToValue(pV.PalPlusValue);
        }

        ///<summary>
        /// Gets a value as a double value with unit conversion.
        /// </summary>
        /// <param name="parameterName">The key</param>
        /// <param name="unit">The target unit.</param>
        /// <returns>The value converted to the unit specified.</returns>
        /// <exception cref="PalPlusBaseException">Thrown if the key does not exists or the value type is not convertable to a double.</exception>
        public double GetValue(string parameterName, string unit)
        {
            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }
            // A missing key throws ArgumentException from GetValueObjectInternal and does not
            // return a default value.
            return UnitConverter.ConvertTo(GetValueObjectInternal(parameterName), unit);
        }

        /// <summary>
        ///   Returns the unit combined with the value, if any
        ///   null, if not available.
        /// </summary>
        public string GetUnit(string parameterName)
        {
            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }
            return UnitConverter.GetUnit(GetValueObjectInternal(parameterName));
        }

        /// <summary>
        ///   Internally used to access the values in the PalPlus package.
        /// </summary>
        internal object GetValueObjectInternal(string parameterName)
        {
            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }
            ParameterValue value;
            if (!parameters.TryGetValue(parameterName, out value))
            {
                throw new ArgumentException(
                    "The collection does not contain the specified parameter.");
            }
            return value.PalPlusValue;
        }

        ///<summary>
        /// Checks if a key is contained in the collection.
        /// </summary>
        /// <param name="name">The key to check.</param>
        /// <returns>True if the collection contains a parameter with the specified name.</returns>
        public bool HasParameter(string name)
        {
            // This throws ArgumentNullException for a null name, which comes from the Dictionary
            // lookup.
            return parameters.ContainsKey(name);
        }

        ///<summary>
        /// Removes a key from the collection.
        /// </summary>
        /// <param name="parameterName">The key</param>
        /// <returns>True if the parameter did exists in the collection and was removed</returns>
        /// <exception cref="ArgumentNullException">Thrown if the parameter is <code>null</code></exception>
        public bool RemoveParameter(string parameterName)
        {
            return parameters.Remove(parameterName);
        }

        #region Serialization


        /// <summary>
        ///   Internal method for serialization
        /// </summary>
        public static ParameterCollection FromXml(Stream xmlStream)
        {
            var xmlSerializer = new PalPlusDataContractSerializer(Header);

            var result = new ParameterCollection();
            var currentState = xmlSerializer.ReadObject<Dictionary<string, object>>(xmlStream);

            foreach (var entry in currentState)
            {
                object parameterValue = entry.Value;
                // Addresses are turned back into module references when possible. If conversion
                // fails the plain Uri is kept and the failure is only traced.
                if (parameterValue is Uri)
                {
                    try
                    {
                        parameterValue = ModuleReference.FromAddress((Uri)parameterValue);
                    }
                    catch (Exception)
                    {
                        if (logger.IsTraceEnabled)
                        {
                            logger.Trace(
                                "Uri cannot be converted to IModuleReference, remaining Uri as such");
                        }
                    }
                }
                // This goes through the same internal setter as dictionary loading, so quantities
                // regain their driver wrapper but reference objects collapse back to their
                // Address.
                result.SetValueObjectInternal(entry.Key, parameterValue);
            }

            return result;
        }

        /// <summary>
        ///   Internal method for serialization
        /// </summary>
        public void ToXml(Stream xmlStream)
        {

            var xmlSerializer = new PalPlusDataContractSerializer(Header);
            // Only the PalPlus forms are written, so the driver wrappers are rebuilt on load and
            // are not preserved exactly.
            var observerState = parameters.ToDictionary(key => key.Key, value => value.Value.PalPlusValue);
            xmlSerializer.WriteObject(xmlStream, observerState);
        }

        #endregion


        #region Misc. implementations override

        /// <summary>
        /// Returns a string representation of the Parameter Collection ordered by the 
        /// parameter name.
        /// </summary>
        public override string ToString()
        {
            StringBuilder retVal = new StringBuilder();
            retVal.AppendFormat("[{0}: ",Header);

            // The keys are sorted case-insensitively so the output is stable regardless of
            // dictionary order. Each value prints through ParameterValue.ToString, which shows the
            // PalPlus form first.
            foreach (KeyValuePair<string, ParameterValue> parameter in parameters.OrderBy(parameter => parameter.Key, StringComparer.OrdinalIgnoreCase))
            {
                retVal.AppendLine();
                retVal.Append('\t');
                retVal.Append(parameter.Key);
                retVal.Append('=');
                retVal.Append(parameter.Value);
                retVal.Append(' ');
            }
            retVal.Append("]");
            return retVal.ToString();
        }

        #endregion
    }
}
