/*
 * Draws a rack as a canvas of vial items and lets callers select vials by point or by rectangle.
 * On load, and whenever the Tray property changes, UpdateMatrix throws away all vial items and
 * places a new one per position, sized and located from the tray type's geometry. Selection calls
 * hit-test the canvas through GetVialsAt and then set preview or selected flags on the items
 * through UpdateVialInternal. The selection state therefore lives on the vial items themselves.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;
using Telbezo.Palplus.PalPlusObjects.Spezialized;

namespace Telbezo.Palplus.Integration.Controls.Wpf
{
    /// <summary>
    /// Interaction logic for RackControl.xaml
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public partial class RackControl : UserControl
    {
        /// <summary>
        /// Changing Tray calls HandleGridChanged, which rebuilds the canvas at once; setting it to
        /// null leaves the canvas empty.
        /// </summary>
        public static readonly DependencyProperty TrayProperty =
            DependencyProperty.Register("Tray", typeof(Rack),
                                        typeof(RackControl), new PropertyMetadata(null, HandleGridChanged));

        /// <summary>
        /// Initializes a new instance of the <see cref="RackControl"/> class.
        /// </summary>
        public RackControl()
        {
            InitializeComponent();
            Loaded += HandleLoaded;
        }

        public Rack Tray
        {
            get { return GetValue(TrayProperty) as Rack; }
            set { SetValue(TrayProperty, value); }
        }

        public FrameworkElement ViewBox
        {
            get { return viewBox; }
        }

        public FrameworkElement RackSurface
        {
            get { return rackSurface; }
        }

        /// <summary>
        /// Rebuilds from scratch. The canvas is cleared first, so a null or empty rack leaves no
        /// items, and selection flags held on the old items are lost with them. SBS96 and SBS384
        /// trays are laid out as a full rows-by-columns grid through GetVialPosition. Every other
        /// tray kind gets only the cavities its type lists, each at its own point.
        /// </summary>
        private void UpdateMatrix()
        {
            vialCanvas.Children.Clear();
            Rack grid = Tray;
            if (grid != null && !grid.IsEmpty)
            {
                if (grid.TrayType.TrayKind == TrayKind.SBS96 || grid.TrayType.TrayKind == TrayKind.SBS384)
                {
                    for (int row = 0; row < grid.TrayType.Rows; row++)
                    {
                        for (int column = 0; column < grid.TrayType.Columns; column++)
                        {
                            //sbs rack
                            RackVialItem item = new RackVialItem();
                            Position position = grid.GetPosition(column, row);
                            double vialSize = grid.TrayType.VialDiameter;
                            
                            Point c = grid.TrayType.GetVialPosition(position);
                            
                            // Vial positions are centres, while Canvas.Left and Top place the
                            // top-left corner, hence the half-diameter shift. For example, centre
                            // (0.05, 0.03) with diameter 0.007 gives corner (0.0465, 0.0265),
                            // which after scaling is Left ≈ 175.75 and Top ≈ 100.16.
                            Point p = new Point(c.X - vialSize / 2, c.Y - vialSize / 2);
                            item.DataContext = position;
                            item.Position = position;
                            // The factor 96/0.0254 (about 3779.53) converts metres to WPF units at
                            // 96 per inch, so the tray geometry is read as metres. A diameter of
                            // 0.007 becomes a square about 26.46 units on a side.
                            item.Width = (vialSize)*(96.0/0.0254);
                            item.Height = (vialSize)*(96.0/0.0254);

                            item.SetValue(Canvas.LeftProperty, p.X * (96.0/0.0254));
                            item.SetValue(Canvas.TopProperty,p.Y * (96.0/0.0254));

                            vialCanvas.Children.Add(item);
                        }
                    }
                }
                else
                {
                    // Each cavity supplies its own row, column and centre point, so layouts that
                    // are not regular grids still map to rack positions.
                    foreach (var cavity in grid.TrayType.Cavities)
                    {
                        //mtp rack
                        RackVialItem item = new RackVialItem();
                        Position position = grid.GetPosition(cavity.Column, cavity.Row);
                        double vialSize = grid.TrayType.VialDiameter;
                        
                        
                        Point c = cavity.Point;
                        
                        Point p = new Point(c.X - vialSize / 2, c.Y - vialSize / 2);
                        item.DataContext = position;
                        item.Position = position;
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
        /// Yields only the RackVialItem children of the canvas and skips anything else placed
        /// there.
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
        /// Clears only IsSelected; preview flags are left as they are.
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
            // The filter adds each RackVialItem it is offered to hitTargets and skips that item's
            // children, so a vial's inner visuals never add anything, while other visuals are
            // walked through. The collection type decides how duplicates are handled: UpdateVial
            // passes a List and UpdateVials passes a HashSet.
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
            // The result callback stops the walk at the first hit result it receives.
            VisualTreeHelper.HitTest(vialCanvas, filter, stopHitTestCallback, parameters);
        }
        /// <summary>
        /// Holds no state, so one static instance serves every control.
        /// </summary>
        private static readonly HitTestResultCallback stopHitTestCallback = result => HitTestResultBehavior.Stop;

        /// <summary>
        /// Returns the first vial item collected at the point, or null when there is none.
        /// </summary>
        public RackVialItem GetVialAt(Point point)
        {
            List<RackVialItem> items = new List<RackVialItem>();
            GetVialsAt(items, new PointHitTestParameters(point));
            return items.FirstOrDefault();
        }

        /// <summary>
        /// In preview mode only IsPreview changes. It becomes true for a hit item whose state the
        /// action would flip: when selecting, a hit unselected vial previews and a hit selected one
        /// does not. Otherwise the hit set is merged in: selecting ORs hits into IsSelected,
        /// unselecting removes them, and IsPreview is cleared either way so that no preview
        /// outlives a committed action.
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
            // Only the first collected item is updated, but the whole list is passed as the hit
            // set. Because the list contains that item, the target always counts as hit.
            List<RackVialItem> items = new List<RackVialItem>();
            GetVialsAt(items, new PointHitTestParameters(selectionPoint));
            RackVialItem tray = items.FirstOrDefault();
            if (tray != null)
            {
                // Pointing at an already selected vial forces unselect, so a point action toggles:
                // a selected vial goes off and an unselected one goes on.
                if (tray.IsSelected)
                {
                    unselect = true;
                }
                UpdateVialInternal(tray, items, preview, unselect);
                // True tells the caller that a vial was under the point, in preview mode as well.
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
        internal IEnumerable<RackVialItem> UpdateVials(Rect rect, bool preview, bool unselect)
        {
            // A HashSet records each vial once and keeps the per-item Contains checks below cheap.
            HashSet<RackVialItem> items = new HashSet<RackVialItem>();
            GetVialsAt(items, new GeometryHitTestParameters(new RectangleGeometry(rect)));
            // Every vial on the canvas is passed, not just the hits. In preview mode, vials that
            // have left the rectangle therefore drop their preview, while committing leaves the
            // IsSelected of non-hit vials unchanged.
            foreach (RackVialItem tray in RackVialItems)
            {
                UpdateVialInternal(tray, items, preview, unselect);
            }
            // Returns the hit set, which is empty when the rectangle covers no vial.
            return items;
        }

        #region event handler
        /// <summary>
        /// Handles a load event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void HandleLoaded(object sender, RoutedEventArgs e)
        {
            // Runs on every Loaded event; later tray changes rebuild through HandleGridChanged.
            UpdateMatrix();
        }

        /// <summary>
        /// Handles the grid changed.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
        private static void HandleGridChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Static callback for the Tray property; d is the control whose Tray changed.
            RackControl control = d as RackControl;
            if (control != null)
            {
                control.UpdateMatrix();
            }
        }

        #endregion
    }
}
