/*
 * Wraps one configured parameter group for display. It copies the group's name, index, description
 * and expanded state, and builds one item view model per configured item, each pointing back to
 * this group. The item list can grow afterwards through AddItem, which the method editor uses for
 * parameters that belong to no group. IsExpanded is the only property that raises change
 * notifications.
 */
using System;
using System.Collections.Generic;
using Telbezo.Palplus.Controls.Base;
using Telbezo.Palplus.Integration.Driver.Controls.MethodEditorConfigurations;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel
{
    public class MethodGroupViewModel : ViewModelBase
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private readonly List<MethodGroupItemViewModel> groupItems = new List<MethodGroupItemViewModel>();

        public MethodGroupViewModel(MethodGroup methodGroup)
        {
            if (methodGroup == null) throw new ArgumentNullException("methodGroup");
            GroupName = methodGroup.GroupName;
            GroupIndex = methodGroup.Index;

            // Items are created before IsExpanded is assigned, so they already exist when the
            // first notification is raised; a null GroupItems throws here.
            foreach (MethodGroupItem methodGroupItem in methodGroup.GroupItems)
            {
                groupItems.Add(new MethodGroupItemViewModel(this, methodGroupItem));
            }
            IsExpanded = methodGroup.IsExpanded;
            Description = methodGroup.Description;
        }

        public string GroupName { get; private set; }

        public int GroupIndex { get; private set; }

        public IEnumerable<MethodGroupItemViewModel> GroupItems
        {
            get { return groupItems; }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                isExpanded = value;
                OnPropertyChanged("IsExpanded");
                logger.Debug("In Group {0} the value IsExpanded was changed to {1}", GroupName, value);
            }
        }

        public string Description { get; private set; }

        /// <summary>
        /// Appends without checking for duplicate names.
        /// </summary>
        public void AddItem(MethodGroupItemViewModel itemViewModel)
        {
            groupItems.Add(itemViewModel);
        }

        private bool isExpanded;
    }
}
