namespace CalbeLorAdmin.Extensibility
{
    /// <summary>
    /// One cached site parameter; Modified marks it for saving.
    /// </summary>
    public class ParameterItem
    {
        private string _ParameterValue;

        public string ParameterName { get; set; }

        public string ParameterValue
        {
            get { return _ParameterValue; }
            set
            {
                Modified = Modified || _ParameterValue != null && _ParameterValue != value;
                _ParameterValue = value;
            }
        }

        public bool Modified { get; set; }
    }
}
