/*
 * Builds a SafeList of samples by calling Add for each element of the given sequence in
 * enumeration order; a null sequence throws when the loop starts.
 */
using System.Collections.Generic;
using Telbezo.Palplus.SampleLibrary.Implementation;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.SampleLibrary
{
    public class SafeSampleList : SafeList<ISample>
    {
        #region methods
        #region constructors
        public SafeSampleList(IEnumerable<ISample> samples)
        {
            foreach (ISample sample in samples)
            {
                this.Add(sample);
            }
        }
        #endregion
        #endregion
    }
}
