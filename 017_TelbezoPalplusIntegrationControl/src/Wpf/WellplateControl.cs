/*
 * Draws a wellplate as a canvas of vial items and lets callers select wells by point or by
 * rectangle, with a crosshair cursor while the mouse is over it. On load, and whenever Tray
 * changes, UpdateMatrix rebuilds the canvas with one item per row and column, placed from the
 * plate type's geometry. Selection works as in RackControl: GetVialsAt hit-tests the canvas, and
 * UpdateVialInternal sets preview or selection flags held on the items.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;
using Telbezo.Palplus.PalPlusObjects.Spezialized;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    /// <summary>
    /// Interaction logic for WellplateControl.xaml
    /// </summary>
    public partial class WellplateControl: UserControl
    {
        /// <summary>
        /// Setting Tray calls HandleGridChanged, so the wells are rebuilt immediately; null leaves
        /// the canvas empty.
        /// </summary>
        public static readonly DependencyProperty TrayProperty =
            DependencyProperty.Register("Tray", typeof(Wellplate),
                                        typeof(WellplateControl), new PropertyMetadata(null, HandleGridChanged));

        /// <summary>
        /// Initializes a new instance of the <see cref="WellplateControl"/> class.
        /// </summary>
        public WellplateControl()
        {
            InitializeComponent();
            Loaded += HandleLoaded;
            MouseEnter += HandleMouseEnterLeave;
            MouseLeave += HandleMouseEnterLeave;
        }

        public Wellplate Tray
        {
            get { return GetValue(TrayProperty) as Wellplate; }
            set { SetValue(TrayProperty, value); }
        }

        public FrameworkElement ViewBox
        {
            get { return viewBox; }
        }

        public FrameworkElement RackSurface
        {
            get { return wellplateSurface; }
        }

        /// <summary>
        /// Clears the canvas first, so a null or empty plate leaves nothing, and selection flags on
        /// the old items go with them. Every plate is treated as a full grid of rows × columns
        /// items; 8 × 12, for example, gives 96.
        /// </summary>
        private void UpdateMatrix()
        {
            vialCanvas.Children.Clear();
            Wellplate grid = Tray;
            if (grid != null && !grid.IsEmpty)
            {
                for (int row = 0; row < grid.TrayType.Rows; row++)
                {
                    for (int column = 0; column < grid.TrayType.Columns; column++)
                    {
                        // wellplate
                        RackVialItem item = new RackVialItem();
                        Position position = grid.GetPosition(column, row);
                        
                        double vialSize = grid.TrayType.VialDiameter;

                        // The returned centre is treated as being in the same units as
                        // VialDiameter, since half the diameter is subtracted from it.
                        Point c = grid.TrayType.GetVialPosition(position);

                        // Shifting by half the diameter gives the top-left corner the canvas
                        // needs. For example, centre (0.0144, 0.0112) with diameter 0.0064 gives
                        // corner (0.0112, 0.008).
                        Point p = new Point(c.X - vialSize / 2, c.Y - vialSize / 2);
                        item.DataContext = position;
                        item.Position = position;
                        // 96/0.0254 ≈ 3779.53 converts metres to WPF units at 96 per inch. The
                        // example well becomes about 24.19 units wide, placed at Left ≈ 42.33 and
                        // Top ≈ 30.24.
                        item.Width = (vialSize) * (96.0 / 0.0254);
                        item.Height = (vialSize) * (96.0 / 0.0254);

                        item.SetValue(Canvas.LeftProperty, p.X * (96.0 / 0.0254));
                        item.SetValue(Canvas.TopProperty, p.Y * (96.0 / 0.0254));

                        vialCanvas.Children.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Yields only RackVialItem children; any other canvas child is skipped.
        /// </summary>
        private IEnumerable<RackVialItem> RackVialItems
        {
            get
            {
                foreach (object o in vialCanvas.Children)
                {
                    RackVialItem vialControl = o as RackVialItem;
                    if (vialControl != null)
                    {
                        yield return vialControl;
                    }
                }
            }
        }

        /// <summary>
        /// Resets IsSelected only; IsPreview is left untouched.
        /// </summary>
        internal void ClearSelection()
        {
            foreach (RackVialItem item in RackVialItems)
            {
                item.IsSelected = false;
            }
        }

        /// <summary>
        /// Gets the vials at.
        /// </summary>
        /// <param name="hitTargets">The hit targets.</param>
        /// <param name="parameters">The parameters.</param>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#")]
        private void GetVialsAt(ICollection<RackVialItem> hitTargets,
                                HitTestParameters parameters)
        {
            // Every RackVialItem the walk offers is recorded and its children are skipped, while
            // other visuals are descended into. Whether duplicates are kept depends on the
            // collection the caller passes.
            HitTestFilterCallback filter = potentialTarget =>
            {
                RackVialItem item = potentialTarget as RackVialItem;
                if (item != null)
                {
                    hitTargets.Add(item);
                    return HitTestFilterBehavior.ContinueSkipChildren;
                }
                return HitTestFilterBehavior.Continue;
            };
            // The walk stops at the first hit result.
            VisualTreeHelper.HitTest(vialCanvas, filter, stopHitTestCallback, parameters);
        }
        private static readonly HitTestResultCallback stopHitTestCallback = result => HitTestResultBehavior.Stop;

        /// <summary>
        /// In preview mode, IsPreview becomes true only for hit wells whose selection the action
        /// would change: unselected wells when selecting, selected wells when unselecting. When
        /// committing, selecting adds hits to the selection, unselecting removes them, and
        /// IsPreview is reset on every target.
        /// </summary>
        private void UpdateVialInternal(RackVialItem target, ICollection<RackVialItem> hitTargets,
                                        bool preview, bool unselect)
        {
            if (preview)
            {
                target.IsPreview = (unselect ? target.IsSelected : !target.IsSelected) && hitTargets.Contains(target);
            }
            else
            {
                if (!unselect)
                {
                    target.IsSelected = target.IsSelected || hitTargets.Contains(target);
                    target.IsPreview = false;
                }
                else
                {
                    target.IsSelected = target.IsSelected && !hitTargets.Contains(target);
                    target.IsPreview = false;
                }
            }
        }

        /// <summary>
        /// Updates the vial.
        /// </summary>
        /// <param name="selectionPoint">The selection point.</param>
        /// <param name="preview">if set to <c>true</c> [preview].</param>
        /// <param name="unselect">if set to <c>true</c> [unselect].</param>
        internal bool UpdateVial(Point selectionPoint, bool preview, bool unselect)
        {
            List<RackVialItem> items = new List<RackVialItem>();
            GetVialsAt(items, new PointHitTestParameters(selectionPoint));
            // Only the first collected well is updated. The hit list always contains it, so it is
            // treated as hit.
            RackVialItem tray = items.FirstOrDefault();
            if (tray != null)
            {
                // An already selected well turns the action into unselect, so repeated clicks
                // toggle it on and off.
                if (tray.IsSelected)
                {
                    unselect = true;
                }
                UpdateVialInternal(tray, items, preview, unselect);
                // Reports whether any well lay under the point, in preview mode as well.
                return true;
            }
            return false;
        }
       /// <summary>
        /// Updates the vial.
        /// </summary>
        /// <param name="rect">The rect.</param>
        /// <param name="preview">if set to <c>true</c> [preview].</param>
        /// <param name="unselect">if set to <c>true</c> [unselect].</param>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters")]
        internal void UpdateVials(Rect rect, bool preview, bool unselect)
        {
            // A HashSet keeps each well once and makes the Contains checks cheap.
            HashSet<RackVialItem> items = new HashSet<RackVialItem>();
            GetVialsAt(items, new GeometryHitTestParameters(new RectangleGeometry(rect)));
            // All wells are updated, not only the hits, so previews outside the rectangle are
            // cleared as it moves or shrinks. Unlike RackControl.UpdateVials, the hit set is not
            // returned.
            foreach (RackVialItem tray in RackVialItems)
            {
                UpdateVialInternal(tray, items, preview, unselect);
            }
        }

        #region event handler
        /// <summary>
        /// Handles a load event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // Runs on every Loaded event.
            UpdateMatrix();
        }

        /// <summary>
        /// Handles the grid changed.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
        private static void HandleGridChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // d is the control whose Tray changed.
            WellplateControl control = d as WellplateControl;
            if (control != null)
            {
                control.UpdateMatrix();
            }
        }

        /// <summary>
        /// Handles the mouse enter leave.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseEventArgs"/> instance containing the event data.</param>
        private void HandleMouseEnterLeave(object sender, MouseEventArgs e)
        {
            // Decides by IsMouseOver, so one handler serves both the enter and the leave event.
            if (IsMouseOver)
            {
                Cursor = Cursors.Cross;
            }
            else
            {
                Cursor = Cursors.Arrow;
            }
        }

        #endregion
    }
}
