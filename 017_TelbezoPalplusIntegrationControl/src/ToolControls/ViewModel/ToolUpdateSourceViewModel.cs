/*
 * Lets the user pick a tool's syringe, dilutor needle or generic tool type, and its needle guide
 * type, from lists built from the tool update configuration. SynchronizeFromModel reads the tool's
 * machine object from the model and works out the tool kind from which type parameter it carries.
 * It then refills one shared list from the matching model source and preselects the entry whose
 * name equals the tool's current reference. It also builds the guide options from the
 * NeedleGuideType enum description and selects the one whose value matches. HandleSaveModel writes
 * the selections back to the model as reference addresses and an integer option value.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Controls.Base;
using Telbezo.Palplus.Integration.Driver.Controls.ToolConfigurations;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Resources;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel
{
    /// <summary>
    /// View model for selecting the syringe, needle or generic tool type and the needle guide type of a tool.
    /// </summary>
    public class ToolUpdateSourceViewModel : SourceViewModelBase<ToolUpdateConfiguration>
    {
        /// <summary>
        /// Holds syringes, needles or generic tool types, depending on the tool kind found in
        /// SynchronizeFromModel. It is exposed through Syringes.
        /// </summary>
        private ObservableCollection<SyringeType> syringes;
        private readonly ObservableCollection<NeedleGuideTypeOption> needleGuideTypes;
        /// <summary>
        /// Changed only through the Tool setter at the end of SynchronizeFromModel, which builds
        /// its own local Tool first.
        /// </summary>
        private Tool tool;
        private IMachineObjectData toolMachineObject;
        private Syringe selectedSyringe;
        private Needle selectedNeedle;
        private NeedleGuideTypeOption selectedNeedleGuidType;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ToolUpdateSourceViewModel()
        {
            // Both lists are created once and later only cleared and refilled, so views bound to
            // them keep the same instances across resynchronizations.
            syringes = new ObservableCollection<SyringeType>();
            needleGuideTypes = new ObservableCollection<NeedleGuideTypeOption>();
        }

        /// <summary>
        /// Writes the selection back into the model.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void HandleSaveModel(object sender, EventArgs e)
        {
            // Clears both references first, so a missing selection is saved as null rather than
            // leaving an earlier value in the model. For a generic tool neither selection is set,
            // so both end up null.
            Model.NewSyringe = null;
            Model.NewNeedle = null;
            if (selectedSyringe != null)
            {
                // The model stores the address of the machine object reference, not the view
                // object itself.
                Model.NewSyringe = selectedSyringe.MachineObject.GetReference().Address;
            }
            if (selectedNeedle != null)
            {
                Model.NewNeedle = selectedNeedle.MachineObject.GetReference().Address;
            }
            // Needs a guide type to be selected, which SynchronizeFromModel does when one of the
            // enum options matches the tool's current value.
            Model.SelectedNeedleGuidType = SelectedNeedleGuidType.OptionValue;
        }

        /// <summary>
        /// Reads the tool and its available types from the model.
        /// </summary>
        protected override void SynchronizeFromModel()
        {
            // Resets the list and both selections, so entries or picks from an earlier model do
            // not survive a resync.
            syringes.Clear();
            SelectedSyringe = null;
            SelectedNeedle = null;
            toolMachineObject = Model.ToolData;
            // This local shadows the field. Its type selections are filled in below and it is
            // published through Tool only after the guide type is set.
            Tool tool = new Tool(toolMachineObject);
            IParameterContainer toolParameters = toolMachineObject;

            // Each flag only checks whether the tool has a parameter with that name, so more than
            // one can be true. The if/else chain below then gives syringe precedence over needle,
            // and needle over generic.
            IsSyringeTool = toolParameters.Parameters.Any(p => p.Name.Equals("SyringeType"));
            IsDilutorTool = toolParameters.Parameters.Any(p => p.Name.Equals("NeedleType"));
            IsGenericTool = toolParameters.Parameters.Any(p => p.Name.Equals("GenericToolType"));

            if (IsSyringeTool)
            {
                MachineObjectReference currentSyringe = toolParameters.GetValue<MachineObjectReference>("SyringeType");
                foreach (IMachineObjectData syringeData in Model.GetSyringes())
                {
                    Syringe syringe = new Syringe(syringeData);
                    // The fiber flag comes from the tool's capability, not from the syringe, so
                    // each syringe gets the same value. IsFiber ends up holding that value once at
                    // least one syringe is listed.
                    syringe.IsFiber = tool.MachineObject.MachineObjectDescription.HasCapability("IToolFiber");
                    IsFiber = syringe.IsFiber;
                    syringes.Add(syringe);
                    // Matching is by name against the current reference's object name. If several
                    // entries match, the last one stays selected, although all are marked current.
                    if (currentSyringe != null && syringe.Name.Equals(currentSyringe.ObjectName))
                    {
                        tool.SyringeType = syringe;
                        SelectedSyringe = syringe;
                        syringe.IsCurrent = true;
                    }
                }
            }
            else if (IsDilutorTool)
            {
                MachineObjectReference currentNeedle = toolParameters.GetValue<MachineObjectReference>("NeedleType");
                foreach (IMachineObjectData needleData in Model.GetNeedles())
                {
                    Needle needle = new Needle(needleData);
                    syringes.Add(needle);
                    if (currentNeedle != null && needle.Name.Equals(currentNeedle.ObjectName))
                    {
                        tool.NeedleType = needle;
                        SelectedNeedle = needle;
                        needle.IsCurrent = true;
                    }
                }
            }
            else if (IsGenericTool)
            {
                // Generic tool types are only marked as current. No selection property is set for
                // them.
                MachineObjectReference currentGenericTool = toolParameters.GetValue<MachineObjectReference>("GenericToolType");
                foreach (IMachineObjectData genericToolData in Model.GetGenericToolTypes())
                {
                    GenericTool genericTool = new GenericTool(genericToolData);
                    syringes.Add(genericTool);
                    if (currentGenericTool != null && genericTool.Name.Equals(currentGenericTool.ObjectName))
                    {
                        genericTool.IsCurrent = true;
                    }
                }
            }

            needleGuideTypes.Clear();
            // The stored value is the integer behind an enum option. For example, a value of 2
            // selects the option whose name maps to 2 in the parameter's enum description.
            int currentNeedleGuideType = toolParameters.GetValue<int>("NeedleGuideType");
            IParameterDescription needleGuideDescription = toolParameters.DescriptionContainer.GetParameterDescription("NeedleGuideType");
            foreach (string optionName in needleGuideDescription.EnumValues.EnumNames)
            {
                // Each option pairs the enum name shown to the user with its integer value, which
                // HandleSaveModel writes back.
                NeedleGuideTypeOption option = new NeedleGuideTypeOption(optionName, (int)needleGuideDescription.EnumValues.GetValueByOptionName(optionName));
                needleGuideTypes.Add(option);
                // If no option matches, SelectedNeedleGuidType is not reset and keeps its earlier
                // value.
                if (option.OptionValue == currentNeedleGuideType)
                {
                    tool.NeedleGuidType = option;
                    SelectedNeedleGuidType = option;
                }
            }
            // Assigning through the property raises the change notification, so views see the
            // fully populated tool at once.
            Tool = tool;
        }

        /// <summary>
        /// The tool being configured
        /// </summary>
        public Tool Tool
        {
            get
            {
                return tool;
            }
            set
            {
                tool = value;
                OnPropertyChanged(() => Tool);
            }
        }

        /// <summary>
        /// The selected syringe
        /// </summary>
        public Syringe SelectedSyringe
        {
            get
            {
                return selectedSyringe;
            }
            set
            {
                selectedSyringe = value;
                OnPropertyChanged(() => SelectedSyringe);
            }
        }

        /// <summary>
        /// The selected needle
        /// </summary>
        public Needle SelectedNeedle
        {
            get
            {
                return selectedNeedle;
            }
            set
            {
                selectedNeedle = value;
                OnPropertyChanged(() => SelectedNeedle);
            }
        }

        /// <summary>
        /// <code>true</code> if the tool holds a syringe
        /// </summary>
        public bool IsSyringeTool
        {
            // Set only in SynchronizeFromModel, and with no change notification of its own.
            get;
            private set;
        }

        /// <summary>
        /// <code>true</code> if the tool holds a dilutor needle
        /// </summary>
        public bool IsDilutorTool
        {
            get;
            private set;
        }

        /// <summary>
        /// <code>true</code> if the tool is a generic tool
        /// </summary>
        public bool IsGenericTool
        {
            get;
            private set;
        }

        /// <summary>
        /// <code>true</code> if the tool holds a fiber
        /// </summary>
        public bool IsFiber
        {
            get;
            private set;
        }

        /// <summary>
        /// The available syringes, needles or generic tool types
        /// </summary>
        public IEnumerable<SyringeType> Syringes
        {
            get
            {
                // Returns the live collection, so callers see later refills without asking again.
                return syringes;
            }
        }

        /// <summary>
        /// The selected needle guide type
        /// </summary>
        public NeedleGuideTypeOption SelectedNeedleGuidType
        {
            get
            {
                return selectedNeedleGuidType;
            }
            set
            {
                selectedNeedleGuidType = value;
                OnPropertyChanged(() => SelectedNeedleGuidType);
            }
        }

        /// <summary>
        /// The available needle guide types
        /// </summary>
        public IEnumerable<NeedleGuideTypeOption> NeedleGuidTypeOptions
        {
            get
            {
                return needleGuideTypes;
            }
        }

        /// <summary>
        /// Header of the selection group box
        /// </summary>
        public string SelectionGroupBoxHeader
        {
            get
            {
                // Only dilutor tools get the needle header. Syringe and generic tools both fall
                // through to the syringe header.
                if (IsDilutorTool)
                {
                    return ControlsResources.ToolConfiguration_NeedleGroupHeader;
                }
                return ControlsResources.ToolConfiguration_SyringeGroupHeader;
            }
        }
    }
}
