/*
 * Draws one action block of a timing chart as a WPF control: a sized, coloured rectangle with a
 * tooltip. Each convenience constructor passes its values on to the constructor that takes a width
 * and height. Along the way, a block's duration and a fixed row height become pixel sizes by
 * dividing by the zoom factors. The size is stored in two dependency properties that a default
 * template can bind to.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telbezo.Palplus.SampleLibrary.TimingInformation;

namespace Telbezo.Palplus.Integration.Controls.OverlappingChart
{
    public class ActionBlockItem : Control
    {
        public static readonly DependencyProperty ItemHeightProperty;
        public static readonly DependencyProperty ItemWidthProperty;

        public const double LargeItemHeight = 24.0;
        public const double SmallItemHeight = 10.0;

        /// <summary>
        /// Points the default style key at this type, so WPF looks up a theme style keyed by
        /// ActionBlockItem instead of using Control's look.
        /// </summary>
        static ActionBlockItem()
        {
            ItemHeightProperty = DependencyProperty.Register("ItemHeight", typeof(double), typeof(ActionBlockItem), new PropertyMetadata(null));
            ItemWidthProperty = DependencyProperty.Register("ItemWidth", typeof(double), typeof(ActionBlockItem), new PropertyMetadata(null));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ActionBlockItem), new FrameworkPropertyMetadata(typeof(ActionBlockItem)));
        }
        public ActionBlockItem(ActionBlock actionblock, Brush backgroundBrush, double zoomX, double zoomY)
            : this(actionblock, backgroundBrush, backgroundBrush, 0, zoomX, zoomY)
        {

        }
        /// <summary>
        /// Width is Duration divided by zoomX, height is LargeItemHeight divided by zoomY, and the
        /// tooltip is the block's ToString text.
        /// </summary>
        public ActionBlockItem(ActionBlock actionBlock, Brush backgroundBrush, Brush borderBrush, double borderThickness, double zoomX, double zoomY)
            : this(actionBlock.Duration / zoomX, LargeItemHeight / zoomY, backgroundBrush, borderBrush, borderThickness, actionBlock.ToString())
        { 
        }

        public ActionBlockItem(double width, double height, Brush backgroundBrush, Brush borderBrush, double borderThickness, string tooltip)
        {
            ItemWidth = width;
            ItemHeight = height;
            Background = backgroundBrush;
            BorderBrush = borderBrush;
            BorderThickness = new Thickness(borderThickness);
            ToolTip = tooltip;
        }

        /// <summary>
        /// Uses an AliceBlue fill and no border. With zoom 4.0 and 1.33, a block whose Duration is
        /// 100 becomes 25 wide and about 18.05 high.
        /// </summary>
        public ActionBlockItem(ActionBlock actionblock) :
            this(actionblock, new SolidColorBrush(Colors.AliceBlue), 4.0, 1.33)
        {
        }

        #region ItemHeight
        public double ItemHeight
        {
            get
            {
                return (double)GetValue(ItemHeightProperty);
            }
            set
            {
                SetValue(ItemHeightProperty, value);
            }
        }
        #endregion
        #region ItemWidth
        public double ItemWidth
        {
            get
            {
                return (double)GetValue(ItemWidthProperty);
            }
            set
            {
                SetValue(ItemWidthProperty, value);
            }
        }
        #endregion
    }
}
