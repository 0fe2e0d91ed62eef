/*
 * Draws a selection overlay on top of an element. In Area mode it draws a dashed, translucent
 * rectangle, and whenever Text is set it also draws a rounded label anchored near the rectangle's
 * bottom-right corner. The owner sets Rectangle, Mode and Text. Changing Mode or Text redraws the
 * overlay, but a new Rectangle only appears after the owner calls InvalidateVisual.
 */
namespace Telbezo.Palplus.Integration.Controls
{
  using System.Globalization;
  using System.Windows;
  using System.Windows.Documents;
  using System.Windows.Media;
  using System.Windows.Media.Effects;
  using System.Windows.Shapes;

  internal class SelectionRectangleAdorner : Adorner
  {
    public SelectionRectangleAdorner(UIElement element)
      : base(element)
    {
      // With hit testing off, mouse events over the adorned element pass through the overlay to
      // the element beneath.
      this.IsHitTestVisible = false;
      this.rectangle = new Rect();
    }

    protected override void OnRender(DrawingContext drawingContext)
    {
      var drawbrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x3F, 0xBC, 0xFF));
      var drawpen = new Pen(drawbrush, 1.5);
      drawpen.DashStyle = DashStyles.Dash;

      var fillBrush = new SolidColorBrush(Color.FromArgb(0x44, 0x33, 0x99, 0xFF));
      // In Point mode the rectangle is skipped and only the label, if any, is drawn.
      if (this.mode == SelectionMode.Area)
      {
        drawingContext.DrawRectangle(fillBrush, drawpen, this.rectangle);
      }

      if (this.text != null)
      {
        var textPoint = this.rectangle.BottomRight;
        // The text starts 2 left of and 28 above the rectangle's bottom-right corner; for a
        // zero-size rectangle at (100,50) the text origin is (98,22).
        var textTopLeft = new Point(textPoint.X - 2, textPoint.Y - 28);

        var textBrush = new SolidColorBrush(Colors.White);

        var labelBrush = new SolidColorBrush(Color.FromArgb(0xD2, 0, 0x13, 0x7F));
        var formattedText = new FormattedText(
          this.text,
          CultureInfo.InvariantCulture,
          FlowDirection.LeftToRight,
          new Typeface(new FontFamily("Segoe UI"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal),
          26,
          textBrush);

        var textWidth = formattedText.Width;
        var textHeight = formattedText.Height;
        var textRectangle = new Rect(textTopLeft.X, textTopLeft.Y, textWidth, textHeight);
        // Padding of 9 on every side grows the label background, so a 40 by 35 block of text gets
        // a 58 by 53 box starting 9 further up and left.
        textRectangle.Inflate(9, 9);

        drawingContext.DrawRoundedRectangle(labelBrush, drawpen, textRectangle, 9, 9);
        drawingContext.DrawText(formattedText, textTopLeft);
      }
    }

    public Rect Rectangle
    {
      get
      {
        return this.rectangle;
      }

      set
      {
        // No redraw happens here; callers follow an assignment with InvalidateVisual.
        this.rectangle = value;
      }
    }

    public SelectionMode Mode
    {
      get
      {
        return this.mode;
      }

      set
      {
        if (this.mode != value)
        {
          this.mode = value;
          this.InvalidateVisual();
        }
      }
    }

    public string Text
    {
      get
      {
        return this.text;
      }

      set
      {
        if (this.text != value)
        {
          this.text = value;
          this.InvalidateVisual();
        }
      }
    }

    private Rect rectangle;
    private string text = null;
    private SelectionMode mode;
  }
}
