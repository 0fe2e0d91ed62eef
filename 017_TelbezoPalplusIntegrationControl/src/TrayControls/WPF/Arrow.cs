/*
 * Draws a filled arrow from Start to End, with a rectangular body BodyWidth wide and a triangular
 * head sized by HeadSize. A change to any of these properties drops the cached geometry and
 * invalidates the shape. The next DefiningGeometry read then rebuilds and freezes a
 * StreamGeometry. That geometry is drawn along the positive X axis, rotated toward End and moved
 * to Start.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Telbezo.Palplus.Integration.Controls.TrayControls.WPF
{
    public sealed class Arrow : Shape
    {
        #region Start Property
        /// <summary>
        /// Every property registers HandleParametersUpdated, so changing any of them forces a
        /// rebuild.
        /// </summary>
        public static readonly DependencyProperty StartProperty = DependencyProperty.Register(
            "Start", typeof(Point), typeof(Arrow),
            new PropertyMetadata(HandleParametersUpdated));
        public Point Start
        {
            get { return (Point)GetValue(StartProperty); }
            set { SetValue(StartProperty, value); }
        }
        #endregion

        #region End Property
        public static readonly DependencyProperty EndProperty = DependencyProperty.Register(
            "End", typeof(Point), typeof(Arrow),
            new PropertyMetadata(HandleParametersUpdated));
        public Point End
        {
            get { return (Point)GetValue(EndProperty); }
            set { SetValue(EndProperty, value); }
        }
        #endregion

        #region HeadSize Property
        /// <summary>
        /// X is the head length measured back from the tip. Y is half the head width, because the
        /// head corners sit at ±Y. The default (8, 4) gives a head 8 long and 8 wide.
        /// </summary>
        public static readonly DependencyProperty HeadSizeProperty =DependencyProperty.Register(
            "HeadSize", typeof(Vector), typeof(Arrow),
            new PropertyMetadata(new Vector(8, 4), HandleParametersUpdated));
        public Vector HeadSize
        {
            get
            {
                return (Vector)GetValue(HeadSizeProperty); 
            }
            set
            {
                SetValue(HeadSizeProperty, value);
            }
        }
        #endregion

        #region BodyWidth Property
        /// <summary>
        /// This is the full body width. The body edges sit at ±BodyWidth/2, so the default 3.0
        /// gives ±1.5.
        /// </summary>
        public static readonly DependencyProperty BodyWidthProperty = DependencyProperty.Register(
            "BodyWidth", typeof(Double), typeof(Arrow),
            new PropertyMetadata(3.0, HandleParametersUpdated));
        public double BodyWidth
        {
            get
            {
                return (Double)GetValue(BodyWidthProperty);
            }
            set
            {
                SetValue(BodyWidthProperty, value);
            }
        }
        #endregion

        #region Dependency Property Changed Handling
        /// <summary>
        /// Clears the cache and invalidates measure and visual. WPF then reads DefiningGeometry
        /// again, and that read rebuilds the shape.
        /// </summary>
        private static void HandleParametersUpdated(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Arrow arrow = d as Arrow;
            if (arrow != null)
            {
                arrow.arrowGeometry = null;
                arrow.InvalidateMeasure();
                arrow.InvalidateVisual();
            }
        }
        #endregion

        #region Geometry
        private Geometry arrowGeometry;

        /// <summary>
        /// Freezing makes the geometry immutable so it can be cached. EvenOdd sets how the closed
        /// outline is filled.
        /// </summary>
        private void UpdateGeometry()
        {
            var geometry = new StreamGeometry
            {
                FillRule = FillRule.EvenOdd
            };
            using (StreamGeometryContext context = geometry.Open())
            {
                InternalDrawArrowGeometry(context);
            }
            geometry.Freeze();
            arrowGeometry = geometry;
            UpdateLayout();
        }

        /// <summary>
        /// Builds seven points along +X with length |End − Start|, then maps each one with
        /// translatePoint. For Start (0,0), End (10,0) and the defaults, the points are (0,−1.5),
        /// (2,−1.5), (2,−4), (10,0), (2,4), (2,1.5) and (0,1.5). If the length is less than
        /// HeadSize.X, the head base lies behind Start.
        /// </summary>
        private void InternalDrawArrowGeometry(StreamGeometryContext context)
        {
            double bodyWidth = BodyWidth;
            Vector headSize = HeadSize;

            Point pBase = Start;
            Point pTip = End;
            // When Start equals End the length is zero, so the arrow keeps the X axis direction.
            Vector v = pTip - pBase;

            Vector pMin = new Vector();
            Vector pMax = v.Length * new Vector(1, 0);

            // For zero length, cos 1 and sin 0 avoid dividing by zero.
            double cosPhi = v.Length == 0 ? 1 : v.X / v.Length;
            double sinPhi = v.Length == 0 ? 0 : v.Y / v.Length;

            // Rotates by the angle of Start→End and then offsets by Start. For End (0,10), cos is
            // 0 and sin is 1, so the local point (10,0) maps to (0,10).
            Func<Point, Point> translatePoint = (p => pBase + new Vector(
                p.X * cosPhi - p.Y * sinPhi,
                p.Y * cosPhi + p.X * sinPhi));

            // The figure is opened as filled and closed, so the last LineTo joins back to this
            // point.
            context.BeginFigure(translatePoint(new Point(
                pMin.X,
                pMin.Y - bodyWidth / 2)),
                true, true);

            context.LineTo(translatePoint(new Point(
                pMax.X - headSize.X,
                pMax.Y - bodyWidth / 2)),
                true, true);

            context.LineTo(translatePoint(new Point(
                pMax.X - headSize.X,
                pMax.Y - headSize.Y)),
                true, true);

            context.LineTo(translatePoint(new Point(
                pMax.X,
                pMax.Y)),
                true, true);

            context.LineTo(translatePoint(new Point(
                pMax.X - headSize.X,
                pMax.Y + headSize.Y)),
                true, true);

            context.LineTo(translatePoint(new Point(
                pMax.X - headSize.X,
                pMax.Y + bodyWidth / 2)),
                true, true);

            context.LineTo(translatePoint(new Point(
                pMin.X,
                pMin.Y + bodyWidth / 2)),
                true, false);
        }
        #endregion

        #region DefiningGeometry
        /// <summary>
        /// Builds the geometry lazily on first read and after each parameter change, then returns
        /// the cached instance.
        /// </summary>
        protected override Geometry DefiningGeometry
        {
            get
            {
                if (arrowGeometry == null)
                    UpdateGeometry();
                return arrowGeometry;
            }
        }
        #endregion
    }
}
