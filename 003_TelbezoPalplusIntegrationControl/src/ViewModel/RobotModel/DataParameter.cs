/*
 * Presents one logged parameter of a machine object, optionally under a parent tool. It resolves
 * the parameter description once, then exposes a display name, an icon loaded on first use, the
 * current value as a Quantity, and trend information. Values are written only through ValueSI. The
 * setter converts into the description's unit and stores the value. It marks the trend as heating
 * or cooling against a reference value and reports the seconds since the previous write. Finally
 * it raises change notifications for the derived color properties.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Controls.Base;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Base.ParameterFramework;
using System.Collections.Generic;
using static Telbezo.Palplus.Integration.Controls.Base.ResourcesWpfMapper;

namespace Telbezo.Palplus.Integration.Controls.ViewModel.RobotModel
{
    public class DataParameter : ViewModelBase
    {
        private const string DescriptionSuffix = "Description";
        private readonly string parameterName;
        private readonly IMachineObjectData dataLogger;
        private IParameterDescription parameterDescription;
        private readonly IMachineObjectData parentTool;
        private BitmapSource icon;
        private Quantity? value;
        /// <summary>
        /// Maps tool capability names to icon suffixes. The first capability the tool has, in
        /// enumeration order, decides the icon.
        /// </summary>
        private readonly IDictionary<string, string> toolsImageDictionary = new Dictionary<string, string>()
        {
            { "IToolGas", "ToolHeadspace" },
            { "IToolLiquid", "ToolLiquid" },
            { "IToolFiber", "ToolSPME" },
            { "IToolItex", "ToolItex" },
            { "IToolLc", "ToolLc" },
            { "IToolDilutor", "ToolDilutor" }
        };

        /// <summary>
        /// dataLogger and parameterName are required and parentTool may be null. The looked-up
        /// description may be absent, and ValueSI copes with that.
        /// </summary>
        public DataParameter(IMachineObjectData dataLogger, string parameterName, IMachineObjectData parentTool)
        {
            if (dataLogger == null)
            {
                throw new ArgumentNullException("dataLogger");
            }
            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }

            this.parameterName = parameterName;
            this.dataLogger = dataLogger;

            this.parameterDescription = dataLogger.MachineObjectDescription.GetParameterDescription(parameterName);

            this.parentTool = parentTool;
        }

        public IMachineObjectData DataLogger 
        { 
            get 
            { 
                return dataLogger; 
            } 
        }

        /// <summary>
        /// With a parent tool the name reads "Logger (Tool)". Without one it is just the logger's
        /// name.
        /// </summary>
        public string ModuleName 
        {
            get
            {
                if(parentTool == null)
                {
                    return dataLogger.Name;
                }
                else
                {
                    return string.Format("{0} ({1})", dataLogger.Name, parentTool.Name); 
                }
            }
        }
        
        public string ParameterName 
        {
            get
            {
                return parameterName;
            }
        }

        public BitmapSource Icon
        {
            get
            {
                // The icon is resolved only while the cached field is null. The default name is
                // "Icon" plus the logger's type name. For a tool parent it becomes the tool
                // description name without its "Description" suffix, unless a capability in
                // toolsImageDictionary gives "Icon" plus its value.
                if (icon == null)
                {
                    string imageName = string.Format("Icon{0}", MachineObjectReference.ToTypeName(dataLogger.MachineObjectDescription.Name));
                    if(parentTool != null && parentTool.MachineObjectDescription.HasCapability("ITool"))
                    {
                        imageName = GetScriptTypeDenoter(parentTool.DescriptionName);
                        foreach (KeyValuePair<string, string> item in toolsImageDictionary)
                        {
                            if(parentTool.MachineObjectDescription.HasCapability(item.Key))
                            {
                                imageName = "Icon" + item.Value;
                                break;
                            }
                        }
                    }
                    icon = TerminalImages.GetBitmapSource(imageName);
                    if(icon == null)
                    {
                        // Images that cannot be found fall back to "ModuleUnknownIcon".
                        icon = TerminalImages.GetBitmapSource("ModuleUnknownIcon");
                    }
                }
                return icon;
            }
        }

        public double ValueSI 
        {
            get
            {
                if (this.value.HasValue)
                {
                    return this.value.Value.ValueSI;
                }
                return 0;
            }
            set
            {
                // Without a unit the SI number is stored as is, with an empty unit.
                if (parameterDescription == null || parameterDescription.Unit == null)
                {
                    this.Value = new Quantity(value, "");
                }
                else
                {
                    this.Value = new Quantity(parameterDescription.Unit.ConvertFromSI(value), parameterDescription.Unit);
                }

                // The first write sets the reference value, so its difference is zero.
                if(LastValue == null)
                {
                    LastValue = Value;
                }

                // On the first write LastMeasure is null, so the elapsed time is about 0 sec.
                var lastMeasure = DateTime.Now;
                if (this.LastMeasure != null)
                {
                    lastMeasure = LastMeasure.Value;
                }

                LastUpdated = string.Format("{0} sec", (DateTime.Now - lastMeasure).TotalSeconds);
                OnPropertyChanged(() => LastUpdated);

                if (Value != null && LastValue != null)
                {
                    // The difference is taken in SI against the reference value, which only moves
                    // once a change exceeds 0.1. For example, with a reference of 20.0, a value of
                    // 20.05 clears Status and keeps 20.0 as the reference. A value of 20.3 then
                    // gives "heating" and moves the reference to 20.3.
                    var diff = (Value.Value - LastValue.Value).ValueSI;
                    if (Math.Abs(diff) > 0.1)
                    {
                        if (diff > 0)
                        {
                            Status = "heating";
                        }
                        else if (diff < 0)
                        {
                            Status = "cooling";
                        }
                        LastValue = Value;
                    }
                    else
                    {
                        Status = "";
                    }
                    OnPropertyChanged(() => Status);
                    OnPropertyChanged(() => StatusColor);
                }
                // This is set after LastUpdated is computed, so LastUpdated shows the gap between
                // the previous write and this one.
                LastMeasure = DateTime.Now;
                OnPropertyChanged(() => ActualTemperatureColor);
            }
        }

        /// <summary>
        /// Only ValueSI sets this, to "heating", "cooling" or an empty string.
        /// </summary>
        public string Status { get; set; }

        public Color StatusColor
        {
            get
            {
                if (Status == "heating")
                {
                    return System.Windows.Media.Colors.Red;
                }
                else if (Status == "cooling")
                {
                    return System.Windows.Media.Colors.Blue;
                }
                else
                {
                    return System.Windows.Media.Colors.Black;
                }
            }
        }

        /// <summary>
        /// Compares the value in its own unit, not SI. Above 36 shows red, below 15 shows blue, and
        /// anything else, including no value, shows black.
        /// </summary>
        public Color ActualTemperatureColor
        {
            get
            {
                if (value.HasValue)
                {
                    if (value.Value.ValueUnit > 36)
                    {
                        return System.Windows.Media.Colors.Red;
                    }
                    if (value.Value.ValueUnit < 15)
                    {
                        return System.Windows.Media.Colors.Blue;
                    }
                }
                return System.Windows.Media.Colors.Black;
            }
        }

        public string LastUpdated { get; set; }

        internal DateTime? LastMeasure { get; private set; }

        internal Quantity? LastValue { get; private set; }

        public Quantity? Value
        {
            get
            {
                return value;
            }
            private set
            {
                this.value = value;
                OnPropertyChanged(() => Value);
            }
        }

        /// <summary>
        /// Removes a trailing "Description", so "FooDescription" becomes "Foo". Names that contain
        /// it only elsewhere come back unchanged.
        /// </summary>
        private string GetScriptTypeDenoter(string moDescriptionName)
        {
            if (moDescriptionName.Contains(DescriptionSuffix))
            {
                string moDescName = moDescriptionName.Substring(moDescriptionName.Length - DescriptionSuffix.Length);
                if(moDescName == DescriptionSuffix)
                {
                    return moDescriptionName.Substring(0, moDescriptionName.Length - DescriptionSuffix.Length);
                }
            }
            return moDescriptionName;
        }
    }
}
