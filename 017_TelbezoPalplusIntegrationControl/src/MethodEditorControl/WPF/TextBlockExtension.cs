/*
 * Text block that runs a bound command with a bound parameter on a double click, registering both
 * as dependency properties so they can be set by data binding.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.WPF
{
    /// <summary>
    /// Extended textblock according to http://stackoverflow.com/questions/3190674/handle-left-mouse-click-on-text-in-wpf-textblock.
    ///Allows to execute a command if the textblock was double clicked/
    /// </summary>
    internal class TextBlockExtension : TextBlock
    {
        public TextBlockExtension()
        {
            MouseDown += OnMouseDown;
        }

        /// <summary>
        /// Both properties default to null, and a null command disables the double-click action.
        /// </summary>
        public static readonly DependencyProperty SetValueCommandProperty = DependencyProperty.Register("SetValueCommand", typeof(ICommand), typeof(TextBlockExtension),
            new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(TextBlockExtension),
                                        new FrameworkPropertyMetadata(null));

        public ICommand SetValueCommand
        {
            get
            {
                return (ICommand)GetValue(SetValueCommandProperty);
            }
            set
            {
                SetValue(SetValueCommandProperty, value);
            }
        }

        public object CommandParameter
        {
            get
            {
                return GetValue(CommandParameterProperty);
            }
            set
            {
                SetValue(CommandParameterProperty, value);
            }
        }

        /// <summary>
        /// Fires only when ClickCount is exactly 2, so a third click of the same sequence
        /// (ClickCount 3) does not run the command again; CanExecute is checked with the same
        /// parameter first.
        /// </summary>
        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // check if the element was double clicked.
            if (e.ClickCount == 2 && SetValueCommand != null && SetValueCommand.CanExecute(CommandParameter))
            {
                SetValueCommand.Execute(CommandParameter);
            }
        }
    }
}
