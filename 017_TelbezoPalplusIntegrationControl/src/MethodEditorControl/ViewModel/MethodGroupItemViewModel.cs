/*
 * Records where one parameter sits inside a group. The constructor copies the name, index and
 * read-only flag from a configuration item and keeps a back reference to the owning group view
 * model, and none of these values can change after construction.
 */
using System;
using Telbezo.Palplus.Controls.Base;
using Telbezo.Palplus.Integration.Driver.Controls.MethodEditorConfigurations;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel
{
    public class MethodGroupItemViewModel
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        public MethodGroupItemViewModel(MethodGroupViewModel methodGroup, MethodGroupItem methodGroupItem)
        {
            // Both arguments are required; a null argument throws ArgumentNullException before any
            // property is set.
            if (methodGroup == null) throw new ArgumentNullException("methodGroup");
            if (methodGroupItem == null) throw new ArgumentNullException("methodGroupItem");

            ItemIndex = methodGroupItem.PropertyIndex;
            ItemName = methodGroupItem.PropertyName;
            IsReadOnly = methodGroupItem.IsReadOnly;
            Parent = methodGroup;
        }

        public string ItemName { get; private set; }

        public int ItemIndex { get; private set; }

        public bool IsReadOnly { get; private set; }

        public MethodGroupViewModel Parent { get; private set; }
    }
}
