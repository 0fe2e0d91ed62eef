/*
 * Carries the name of the theme property that changed, and the constructor rejects a null or empty
 * name with an ArgumentException.
 */
using System;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.Forms
{
    internal class MethodEditorThemeChangedValueEventArgs : EventArgs
    {
        public MethodEditorThemeChangedValueEventArgs(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentException("propertyName");
            }

            this.PropertyName = propertyName;
        }

        public string PropertyName { get; private set; }
    }
}
