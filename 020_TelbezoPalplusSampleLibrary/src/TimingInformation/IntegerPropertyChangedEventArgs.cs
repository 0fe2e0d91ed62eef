/*
 * Carries a property name with its integer value before and after a change. Job raises it when
 * StartTime changes.
 */
using System;

namespace Telbezo.Palplus.SampleLibrary.TimingInformation
{
    public class IntegerPropertyChangedEventArgs : EventArgs
    {
        public string PropertyName
        {
            get;
            set;
        }

        public int OldValue
        {
            get;
            set;
        }

        public int NewValue
        {
            get;
            set;
        }
    }
}
