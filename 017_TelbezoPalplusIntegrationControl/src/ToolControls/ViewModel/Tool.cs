/*
 * Wraps one machine object as a bindable tool entry. The name, location and two lengths are read
 * from the object on each access, while the icon is picked once from the object's capabilities and
 * cached. Lengths are read as SI quantities and shown in millimetres. The needle guide, syringe
 * and needle selections are plain properties that only this assembly can set.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Controls.Base;
using Telbezo.Palplus.Integration.Controls.Base;
using Telbezo.Palplus.PalPlusApi;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel
{
    public class Tool : ViewModelBase
    {
        /// <summary>
        /// Must be non-null, since every read-only property below dereferences it.
        /// </summary>
        private IMachineObjectData machineObject;
        internal IMachineObjectData MachineObject
        {
            get
            {
                return machineObject;
            }
        }
        public Tool(IMachineObjectData machineObject)
        {
            this.machineObject = machineObject;
        }

        public string Name
        {
            get { return machineObject.Name; }
        }

        private BitmapSource icon;
        public BitmapSource Icon
        {
            get
            {
                // Computed on first access and then cached. The capabilities are tested in a fixed
                // order and the first match wins: an object with both IToolFluid and IToolLc gets
                // the liquid icon, and one with none of the five gets the unknown icon.
                if (icon == null)
                {
                    string imageName = "IconToolUnknown";

                    if (machineObject.MachineObjectDescription.HasCapability("IToolGas"))
                    {
                        imageName = "IconToolHeadspace";
                    }
                    else if (machineObject.MachineObjectDescription.HasCapability("IToolFluid"))
                    {
                        imageName = "IconToolLiquid";
                    }
                    else if (machineObject.MachineObjectDescription.HasCapability("IToolLc"))
                    {
                        imageName = "IconToolLc";
                    }
                    else if (machineObject.MachineObjectDescription.HasCapability("IToolFiber"))
                    {
                        imageName = "IconToolSPME";
                    }
                    else if (machineObject.MachineObjectDescription.HasCapability("IToolDilutor"))
                    {
                        imageName = "IconToolDilutor";
                    }


                    icon = ResourcesWpfMapper.TerminalImages.GetBitmapSource(imageName);
                }
                return icon;
            }
        }

        public string Location
        {
            // Read from the object's Location value on every access, with no caching.
            get { return machineObject.GetValue<string>("Location"); }
        }

        public string InstrumentLength
        {
            get
            {
                // The SI value is in metres and is converted to millimetres, so a length of 0.2 m
                // reads as "200 mm". The number uses default double formatting, with no fixed
                // number of decimals.
                var length = machineObject.GetQuantity("InstrumentLength");

                return string.Format("{0} mm",  Telbezo.Palplus.Base.Units.UnitPool.GetUnit("mm").ConvertFromSI(length.ValueSI));
            }
        }

        public string Length
        {
            get
            {
                var length = machineObject.GetQuantity("Length");

                // Same conversion and formatting as InstrumentLength, applied to the Length
                // quantity.
                return string.Format("{0} mm", Telbezo.Palplus.Base.Units.UnitPool.GetUnit("mm").ConvertFromSI(length.ValueSI));
            }
        }

       
        /// <summary>
        /// These selections are not derived from the machine object; code in this assembly assigns
        /// them.
        /// </summary>
        public NeedleGuideTypeOption NeedleGuidType { get; internal set; }
        public Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel.Syringe SyringeType { get; internal set; }

       

        public Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel.Needle NeedleType { get; internal set; }
    }
}
