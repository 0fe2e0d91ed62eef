/*
 * Lets the method editor choose a machine object for a parameter from a list built through the
 * machine data service. At construction, GetEnumList and GetMachineObjectDatas expand the
 * description's enum values into concrete object references plus plain strings.
 * CreateMachineObjectEnumList then wraps these in MachineObjectMapper entries, where a null
 * reference marks a "none" choice. Value holds the selected mapper, and SetInitialValue, GetValue
 * and CheckInputValue all match entries by ObjectId rather than by mapper instance. The list is
 * built only once, in the constructor, so later values are resolved against that snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Exceptions;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Controls.Base;
using Telbezo.Palplus.PalPlusApi;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel
{
    internal class MachineObjectParameterViewModel : ParameterViewModelBase
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof(MachineObjectParameterViewModel).FullName);
        readonly IMachineDataService dataService;
        private List<MachineObjectMapper> enumValues = new List<MachineObjectMapper>();
        private object paramValue;

        /// <summary>
        /// One selectable entry: a reference (null for a "none" entry) and the text shown for it;
        /// ToString returns that text, so lists bound to mappers display ObjectName.
        /// </summary>
        public class MachineObjectMapper
        {
            public MachineObjectMapper(MachineObjectReference machineObjectReference, string objectName)
            {
                // A null or empty name is rejected, so every entry always has display text for
                // sorting and duplicate checks.
                if (string.IsNullOrEmpty(objectName)) throw new ArgumentException("objectName");
                this.MachineObjectReference = machineObjectReference;
                this.ObjectName = objectName;
            }

            public MachineObjectReference MachineObjectReference { get; private set; }
            public string ObjectName { get; private set; }

            public override string ToString()
            {
                return this.ObjectName;
            }
        }

        /// <summary>
        /// Construtor fo the <see cref="MachineObjectParameterViewModel"/>
        /// </summary>
        /// <param name="parameterDescription">the parameter description</param>
        /// <param name="dataService">machine data service</param>
        internal MachineObjectParameterViewModel(IParameterDescription parameterDescription, IMachineDataService dataService)
            : base(parameterDescription)
        {
            if (dataService == null) throw new ArgumentNullException("dataService");
            // Must be assigned before InitializeEnumValues, which queries the data service while
            // building the list.
            this.dataService = dataService;
            this.InitializeEnumValues();
        }

        #region Properties

        /// <summary>
        /// Returns all valid EnumValues for the given parameter description
        /// </summary>
        public IEnumerable<MachineObjectMapper> EnumValues
        {
            get
            {
                // Sorted by display name on every read; code that needs insertion order reads the
                // field directly.
                return enumValues.OrderBy(p => p.ObjectName);
            }
        }

        /// <summary>
        /// Get the default value of the parameter as string
        /// </summary>
        public override string DefaultValue
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Value of Parameter
        /// </summary>
        public override object Value
        {
            get
            {
                return this.paramValue;
            }
            set
            {
                // Unlike the other parameter view models, this setter raises no change
                // notification; EvaluateValue in the base class can raise it.
                this.paramValue = value;
            }
        }

        /// <summary>
        /// Verifies if the current value is diferent from the initial value
        /// </summary>
        public override bool IsDirty
        {
            get { return this.initialValue != paramValue; }
        }

        #endregion

        #region Methods

        public override void SetInitialValue(object value)
        {
            var moRef = value as MachineObjectReference;
            if (value is Uri)
            {
                // A Uri is accepted as a machine object address and converted, so callers may pass
                // either form.
                moRef = MachineObjectReference.FromAddress((Uri)value);
            }

            if (moRef != null)
            {
                // Matching is by ObjectId. If no match is found, paramValue is cleared.
                var mapper = this.EnumValues.FirstOrDefault(p => p.MachineObjectReference != null && p.MachineObjectReference.ObjectId == moRef.ObjectId);
                if (mapper != null)
                {
                    this.paramValue = mapper;
                }
                else
                {
                    this.paramValue = null;
                }
            }
            else
            {
                // A null or unrecognised value selects the "none" entry; when the list has none,
                // the selection becomes null.
                var mapper = this.EnumValues.FirstOrDefault(p => p.MachineObjectReference == null);
                this.paramValue = mapper;
            }
            this.initialValue = Value;
        }

        /// <summary>
        /// Set the value to default
        /// </summary>
        public override void SetToDefault()
        {
            if (this.parameterDescription.HasDefault)
            {
                this.SetInitialValue(this.parameterDescription.DefaultValue);
            }
        }

        private void InitializeEnumValues()
        {
            IEnumerable<object> enumValues = this.GetEnumList(this.parameterDescription);
            if (this.parameterDescription.ValueType == typeof(MachineObjectReference))
            {
                // Bit 0 of Attributes set means no "none" entry is allowed. The list is built with
                // short names first, and the ToList call forces the lazy GetEnumList to run here.
                this.CreateMachineObjectEnumList(enumValues.ToList(), false, ((int)this.parameterDescription.Attributes & 1) == 0);
                // Selects the first entry in insertion order, not in the sorted EnumValues order.
                // For any other ValueType the list stays empty and the value stays null.
                this.paramValue = this.enumValues.FirstOrDefault();
            }
        }

        public override object GetValue()
        {
            MachineObjectMapper moHelper = this.paramValue as MachineObjectMapper;
            if (moHelper == null || moHelper.MachineObjectReference == null) return null;
            // The selection is looked up again by ObjectId, and the list's own reference is
            // returned rather than the mapper's; a "none" or non-mapper selection yields null.
            var mapper = this.EnumValues.FirstOrDefault(p => p.MachineObjectReference != null && p.MachineObjectReference.ObjectId == moHelper.MachineObjectReference.ObjectId);

            if (mapper == null)
            {
                return null;
            }
            return mapper.MachineObjectReference;
        }

        private void CreateMachineObjectEnumList(IList<object> enumList, bool fullPath, bool isNoneAllowed)
        {
            // Cleared first so that the recursive full-path rebuild replaces the short-name
            // entries instead of appending to them.
            this.enumValues.Clear();
            foreach (object enumValue in enumList)
            {
                // Strings are treated as "none" entries and are dropped when none is not allowed;
                // references without an object name are always dropped.
                if (enumValue is string || ((MachineObjectReference)enumValue).ObjectName == null)
                {
                    if (isNoneAllowed && enumValue is string)
                    {
                        // Plain strings come from non-reference enum values and become "none"
                        // entries only when allowed; references with a null ObjectName are never
                        // added.
                        this.enumValues.Add(new MachineObjectMapper(null, enumValue as string));
                    }
                }
                else if (fullPath)
                {
                    var pathNames = this.GetMachineObjectPath((MachineObjectReference)enumValue);
#pragma warning disable CS0618 // Typ oder Element ist veraltet
                    // Path names are joined with dots, so names A, B and C become "A.B.C".
                    var path = string.Join(".", pathNames.ToArray());
#pragma warning restore CS0618 // Typ oder Element ist veraltet

                    this.enumValues.Add(new MachineObjectMapper((MachineObjectReference)enumValue, path));
                }
                else
                {
                    // A repeated short name, such as two objects both named "X", triggers a
                    // complete rebuild of the list with full paths, and the current pass stops.
                    // Existing "none" entries also count in this comparison.
                    if (this.enumValues.FirstOrDefault(p => p.ObjectName.Equals(((MachineObjectReference)enumValue).ObjectName)) != null)
                    {
                        this.CreateMachineObjectEnumList(enumList, true, isNoneAllowed);
                        return;
                    }

                    this.enumValues.Add(new MachineObjectMapper((MachineObjectReference)enumValue, ((MachineObjectReference)enumValue).ObjectName));
                }
            }
        }

        /// <summary>
        /// Returns an enumerator containing the names of the machineobjects in the path defined by the given machineobjectreference
        /// </summary>
        /// <param name="machineObject">The machineObjectReference that defines the with ObjectNames hybedded path</param>
        /// <returns>An IEnumerable of string containing the machineObjectPath</returns>
        public IEnumerable<string> GetMachineObjectPath(MachineObjectReference machineObject)
        {
            if (machineObject == null)
            {
                return null;
            }

            if (!machineObject.IsObjectReference)
            {
                // Only references to concrete objects have a path; description references are
                // rejected here.
                throw new PalInvalidOperationException("machineObjectReference is not a Object Reference");
            }

            IEnumerable<string> paths = dataService.GetMachineObjectPath(machineObject);
            IMachineObjectDescriptionData desc = dataService.GetMachineObjectDescription(machineObject.DescriptionName);

            if (desc.HasCapability("ITool"))
            {
                List<string> objectList = new List<string>();

                // For objects whose description has the "ITool" capability, only the last path
                // name is kept, so tools are shown by their own name even in full-path mode.
                objectList.Add(paths.LastOrDefault());

                return objectList;
            }
            else
            {
                return paths;
            }
        }

        /// <summary>
        /// Returns the list of enum values for the given parameter description
        /// </summary>
        /// <param name="parameterDescription">parameter description</param>
        /// <returns>enum values as string</returns>
        public IEnumerable<object> GetEnumList(IParameterDescription parameterDescription)
        {
            if (parameterDescription == null)
            {
                // Being an iterator, this check runs only when enumeration starts, not at the
                // call.
                throw new ArgumentNullException("parameterDescription");
            }

            foreach (object value in parameterDescription.EnumValues.EnumValues)
            {
                MachineObjectReference mo = value as MachineObjectReference;
                if (mo == null)

                    yield return parameterDescription.EnumValues.GetEnumOptionName(parameterDescription.EnumValues.IndexOf(value));
                else if (mo.IsDescriptionReference)
                {
                    // A description reference expands into the references of all matching objects.
                    // A reference that is not a description reference yields nothing.
                    foreach (IMachineObjectData machineObjectData in this.GetMachineObjectDatas(mo))
                    {
                        if (machineObjectData != null)
                        {
                            yield return machineObjectData.GetReference();
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     Gets the machine object datas for the enum
        /// </summary>
        /// <param name="machineObjectReference">the machine object reference</param>
        /// <returns>list of machineObjectData</returns>
        public IEnumerable<IMachineObjectData> GetMachineObjectDatas(MachineObjectReference machineObjectReference)
        {
            if (machineObjectReference.IsDescriptionReference)
            {
                if (machineObjectReference.IsCapabilityReference)
                {
                    string capability = machineObjectReference.CapabilityName;
                    // A capability reference gathers the objects of every description that has
                    // that capability.
                    foreach (IMachineObjectDescriptionData descriptionData in dataService.GetMachineObjectDescriptionsByCapability(capability))
                    {
                        IEnumerable<IMachineObjectData> moDatas = dataService.GetMachineObjects(descriptionData.GetReference(), ParameterFragment.Null, true);
                        foreach (IMachineObjectData data in moDatas)
                        {
                            yield return data;
                        }
                    }
                }
                else
                {
                    foreach (MachineObjectData md in dataService.GetMachineObjects(machineObjectReference, ParameterFragment.Null, true))
                    {
                        yield return md;
                    }
                }
            }

            // A trailing null is always yielded, even for non-description references; GetEnumList
            // skips null items.
            yield return null;
        }

        public override bool CheckInputValue()
        {
            if (this.paramValue == null)
            {
                return false;
            }

            if (this.paramValue == null || !(this.paramValue is MachineObjectMapper))
            {
                return false;
            }

            MachineObjectReference moRef = (this.paramValue as MachineObjectMapper).MachineObjectReference;
            if (moRef == null)
            {
                // A "none" selection is valid only when the current list actually contains a
                // "none" entry.
                var mapper = EnumValues.FirstOrDefault(p => p.MachineObjectReference == null);
                if (mapper != null)
                {
                    return true;
                }
            }

            if (moRef == null)
            {
                return false;
            }

            // A selected object is valid only if an entry with the same ObjectId is still in the
            // list.
            var moMapper = EnumValues.FirstOrDefault(p => p.MachineObjectReference != null && p.MachineObjectReference.ObjectId == moRef.ObjectId);

            if (moMapper != null)
            {
                return true;
            }

            return false;
        }
        #endregion
    }
}
