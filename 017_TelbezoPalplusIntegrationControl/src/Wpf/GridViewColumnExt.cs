/*
 * Gives a grid view column a bindable Visibility by collapsing its width. Leaving Visible stores
 * the current Width and sets it to 0, and returning to Visible puts the stored width back.
 */
using System.Windows;
using System.Windows.Controls;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    /// <summary>
    /// Extended GridViewColumn possess a Visibility property
    /// </summary>
    public class GridViewColumnExt: GridViewColumn
    {
        /// <summary>
        /// Defaults to Visible and binds two-way unless a binding says otherwise. The change
        /// callback runs only when the value really changes, so a column that is never hidden keeps
        /// its own Width.
        /// </summary>
        public static readonly DependencyProperty VisibilityProperty =
         DependencyProperty.Register("Visibility", typeof(Visibility), typeof(GridViewColumnExt),
         new FrameworkPropertyMetadata(Visibility.Visible, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnVisibilityPropertyChanged));
        /// <summary>
        /// Width last seen before the column was hidden; it is 0 until the first hide.
        /// </summary>
        private double _visibleWidth;

        public Visibility Visibility
        {
            get { return (Visibility)GetValue(VisibilityProperty); }
            set { SetValue(VisibilityProperty, value); }
        }

        static private void OnVisibilityPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GridViewColumnExt control = d as GridViewColumnExt;
            if (control != null)
            {
                control.OnVisibilityChanged((Visibility)e.NewValue);
            }
        }
        private void OnVisibilityChanged(Visibility visibility)
        {
            if (visibility == Visibility.Visible)
            {
                Width = _visibleWidth;
            }
            else
            {
                // The width is saved before it is zeroed so that the Visible branch has a width to
                // restore.
                _visibleWidth = Width;
                Width = 0d;
            }
        }
    }
}
