/*
 * Pairs a display name and picture with an ordering rule for processing entries, which
 * OrderEntries applies. IsSelected marks the mode the user picked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Telbezo.Palplus.Controls.Base;

namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
    public class PositionSelectionMode : ViewModelBase
    {
        public PositionSelectionMode(string name, Visual picture, 
            Func<IEnumerable<ProcessingEntry>, IEnumerable<ProcessingEntry>> sortFunction)
        {
            Name = name;
            Picture = picture;
            // A null sort function becomes the identity, so OrderEntries then returns the input
            // unchanged and never throws on a missing rule.
            this.sortFunction = sortFunction ?? (input => input);
        }
        private readonly Func<IEnumerable<ProcessingEntry>, IEnumerable<ProcessingEntry>> sortFunction;

        public string Name { get; private set; }

        public Visual Picture { get; private set; }

        public IEnumerable<ProcessingEntry> OrderEntries(IEnumerable<ProcessingEntry> input)
        {
            return sortFunction.Invoke(input);
        }

        public bool IsSelected { get; set; }
    }
}
