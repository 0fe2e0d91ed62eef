/*
 * Pairs a display name with an integer option value for one needle guide type choice; both can
 * still be changed after construction.
 */
using Telbezo.Palplus.Controls.Base;

namespace Telbezo.Palplus.Integration.Controls.ToolControls.ViewModel
{
    public class NeedleGuideTypeOption : ViewModelBase
    {
        // Constructors and Destructor
        #region Construction and Destruction
        public NeedleGuideTypeOption(string name, int value)
        {
            this.Name = name;
            this.OptionValue = value;
        }
        #endregion 

        // Properties
        #region Properties

        public string Name { get; set; }
        
        public int OptionValue { get; set; }

        #endregion

        // Interface Implementation
        #region Interface Implementation

        public override string ToString()
        {
            // Name X with value 2 gives "NeedleGuideTypeOption:X [2]", and an empty name gives
            // "NeedleGuideTypeOption: [2]".
            return string.Format("NeedleGuideTypeOption:{0} [{1}]", this.Name, OptionValue);
        }

        #endregion
    }
}
