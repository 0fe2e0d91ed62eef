/*
 * Hosts the racks of a TrayHolder view model and turns mouse input into vial selection. A click
 * (under 10 units between press and release) updates the vial under the cursor. With
 * MultiSelection, a drag captures the mouse, previews vials inside an area rectangle drawn by a
 * SelectionRectangleAdorner, and updates them across all racks on release. While not selecting,
 * hovering over a vial whose number is hidden shows its name in the adorner label. The adorner is
 * created in HandleLoaded, which the mouse handlers rely on; ShowTrays sets its visibility and
 * gates hover and drag feedback.
 */
namespace Telbezo.Palplus.Integration.Controls.Wpf
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using SelectionMode = Telbezo.Palplus.Integration.Controls.SelectionMode;
  using System.Windows.Documents;
  using System.Windows.Input;

  using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;
  using Telbezo.Palplus.Resources;

  /// <summary>
  /// Interaction logic for TrayHolderControl.xaml
  /// </summary>
  public partial class TrayHolderControl : UserControl, System.ComponentModel.INotifyPropertyChanged
  {
    public TrayHolderControl()
    {
      typeof(ControlsResources).ToString();

      this.InitializeComponent();

      this.MouseDown += this.HandleMouseDown;
      this.MouseUp += this.HandleMouseUp;
      this.MouseMove += this.HandleMouseMove;
      this.MouseEnter += this.HandleMouseEnterLeave;
      this.MouseLeave += this.HandleMouseEnterLeave;
      this.Loaded += this.HandleLoaded;
    }

    private void HandleLoaded(object sender, RoutedEventArgs e)
    {
      // The adorner covers this whole control. GetAdornerLayer returns null when no ancestor
      // provides an adorner layer; the adorner is then created but never displayed.
      this.selectionRectangle = new SelectionRectangleAdorner(this);

      var adornerLayer = AdornerLayer.GetAdornerLayer(this);
      if (adornerLayer != null)
      {
        adornerLayer.Add(this.selectionRectangle);
      }

      // Applies ShowTrays to the new adorner, since HandleShowTraysChanged skips UpdateControl's
      // work while the adorner does not exist.
      this.UpdateControl();
    }

    private void UpdateControl()
    {
      if (this.selectionRectangle != null)
      {
        selectionRectangle.Visibility = ShowTrays ? Visibility.Visible : Visibility.Hidden;
      }
    }

    public bool Selecting
    {
      get
      {
        return (bool)this.GetValue(SelectingProperty);
      }

      set
      {
        this.SetValue(SelectingProperty, value);
      }
    }

    public bool MultiSelection
    {
      get
      {
        return (bool)this.GetValue(MultiSelectionProperty);
      }

      set
      {
        this.SetValue(MultiSelectionProperty, value);
      }
    }

    public bool ShowConcecutiveSampleIndex
    {
      get
      {
        return (bool)this.GetValue(ConcecutiveSampleIndexProperty);
      }

      set
      {
        this.SetValue(ConcecutiveSampleIndexProperty, value);
      }
    }

    /// <summary>
    /// Yields the RackControl found inside each item container of rackItemsControl. The container
    /// walk sits inside the loop over slots, so every rack is yielded once per slot holding a tray;
    /// with two filled slots, each rack appears twice. No holder yields nothing.
    /// </summary>
    private IEnumerable<RackControl> RackControls
    {
      get
      {
        if (this.Holder != null)
        {
          foreach (var slot in this.Holder.Slots)
          {
            if (slot.Tray != null)
            {
              foreach (var item in this.rackItemsControl.Items)
              {
                var container = this.rackItemsControl.ItemContainerGenerator.ContainerFromItem(item);

                var rackControl = VisualTreeWalker.FindFirstVisual<RackControl>(container);
                if (rackControl != null)
                {
                  yield return rackControl;
                }
              }
            }
          }
        }
      }
    }

    public bool ShowTrays
    {
      get
      {
        return (bool)this.GetValue(ShowTraysProperty);
      }

      set
      {
        this.SetValue(ShowTraysProperty, value);
      }
    }

    public bool AllowTrayTypeSelection
    {
      get
      {
        return (bool)this.GetValue(AllowTrayTypeSelectionProperty);
      }

      set
      {
        this.SetValue(AllowTrayTypeSelectionProperty, value);
      }
    }        

    /// <summary>
    /// One-based labels: a holder with 3 slots yields "1", "2", "3".
    /// </summary>
    public IEnumerable<string> SlotNames
    {
      get
      {
        if (this.Holder != null)
        {
          var count = this.Holder.SlotCount;
          for (var i = 0; i < count; i++)
          {
            yield return (i + 1).ToString();
          }
        }
      }
    }

    public int SlotCount
    {
      get
      {
        if (this.Holder == null)
        {
          return 0;
        }
        else
        {
          return this.Holder.SlotCount;
        }
      }
    }

    /// <summary>
    /// Set this to Bind a view model to the control
    /// </summary>
    public TrayHolder Holder
    {
      get
      {
        return (TrayHolder)this.GetValue(HolderProperty);
      }

      set
      {
        this.SetValue(HolderProperty, value);
      }
    }

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Changing Holder raises PropertyChanged for SlotNames and SlotCount, which are computed from
    /// it rather than stored.
    /// </summary>
    public static readonly DependencyProperty HolderProperty = DependencyProperty.Register(
      "Holder", 
      typeof(TrayHolder), 
      typeof(TrayHolderControl), 
      new PropertyMetadata(HandleSlotsChanged));

    /// <summary>
    /// Defaults to true; each change shows or hides the adorner through UpdateControl.
    /// </summary>
    public static readonly DependencyProperty ShowTraysProperty = DependencyProperty.Register(
      "ShowTrays", 
      typeof(bool),
      typeof(TrayHolderControl),
      new PropertyMetadata(true, HandleShowTraysChanged));

    public static readonly DependencyProperty MultiSelectionProperty = DependencyProperty.Register(
      "MultiSelection", 
      typeof(bool),
      typeof(TrayHolderControl),
      new PropertyMetadata(true));

    public static readonly DependencyProperty ConcecutiveSampleIndexProperty = DependencyProperty.Register(
      "ShowConcecutiveSampleIndex",
      typeof(bool),
      typeof(TrayHolderControl),
      new PropertyMetadata(false));

    /// <summary>
    /// True from mouse down until mouse up.
    /// </summary>
    private static readonly DependencyProperty SelectingProperty = DependencyProperty.Register(
      "Selecting",
      typeof(bool),
      typeof(TrayHolderControl));

    private static readonly DependencyProperty AllowTrayTypeSelectionProperty = DependencyProperty.Register(
      "AllowTrayTypeSelection",
      typeof(bool),
      typeof(TrayHolderControl));

    private static void HandleSlotsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      TrayHolderControl control = d as TrayHolderControl;
      if (control != null)
      {
        control.OnPropertyChanged("SlotNames");
        control.OnPropertyChanged("SlotCount");
      }
    }

    private static void HandleShowTraysChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      TrayHolderControl control = d as TrayHolderControl;
      if (control != null)
      {
        control.UpdateControl();
      }
    }

    private void HandleMouseDown(object sender, MouseButtonEventArgs e)
    {
      // A press while the canvas already holds capture is ignored, so the drag start and unselect
      // flag from the first press stay in force.
      if (this.canvas.IsMouseCaptured)
      {
        return;
      }

      this.Selecting = true;
      this.startDrag = e.GetPosition(this.canvas);

      // If the right mouse button is down then the mouse button up will unselect the samples
      this.unselect = e.RightButton == MouseButtonState.Pressed;

      // Only multi-selection captures the mouse. Without capture, HandleMouseMove never takes its
      // drag branch, so single selection draws no rectangle.
      if (MultiSelection && !this.canvas.IsMouseCaptured)
      {
        this.canvas.CaptureMouse();
      }
    }

    private void HandleMouseUp(object sender, MouseButtonEventArgs e)
    {
      if (this.canvas.IsMouseCaptured)
      {
        this.canvas.ReleaseMouseCapture();
      }

      this.Selecting = false;

      bool multi = MultiSelection;
      // Under 10 units of travel counts as a click. A press at (10,10) and release at (16,18) is
      // exactly 10 apart, which is not less than 10, so it is treated as a drag.
      if ((e.GetPosition(this.canvas) - this.startDrag).Length < 10)
      {
        // Deselect all except the first one we click
        if (!multi)
        {
          foreach (var rack in this.RackControls)
          {
            rack.ClearSelection();
          }
        }

        // Each rack gets the click point in its own RackSurface coordinates, and the loop ends at
        // the first rack whose UpdateVial returns true.
        foreach (var rack in this.RackControls)
        {
          var position = e.GetPosition(this.canvas);
          position = this.canvas.TranslatePoint(position, rack.RackSurface);

          if (rack.UpdateVial(position, false, this.unselect))
           {
             if (multi)
            {
              break;
            }

            // In single selection, the view model's SelectedPosition follows the clicked vial: its
            // Position if the vial ended up selected, otherwise null.
            var vial = rack.GetVialAt(position);
            if (vial.IsSelected)
            {
              this.Holder.TraySourceViewModel.SelectedPosition = vial.Position;
            }
            else
            {
              this.Holder.TraySourceViewModel.SelectedPosition = null;
            }
            break;
          }
        }
      }
      else
      {
        // A drag without multi-selection changes no vials.
        if (multi)
        {
          // Select the vials within the drag arc
          foreach (var rack in this.RackControls)
          {
            // Uses the rectangle last set by HandleMouseMove, not the release point. The corners
            // are translated per rack because each rack surface has its own coordinate space.
            Rect rectangle = this.selectionRectangle.Rectangle;
            var topLeft = rectangle.TopLeft;
            topLeft = this.canvas.TranslatePoint(topLeft, rack.RackSurface);

            var bottomRight = this.selectionRectangle.Rectangle.BottomRight;
            bottomRight = this.canvas.TranslatePoint(bottomRight, rack.RackSurface);

            var translatedRectangle = new Rect(topLeft, bottomRight);

            // Called with false here, whereas HandleMouseMove passes true on every move of the
            // drag.
            rack.UpdateVials(translatedRectangle, false, this.unselect);
          }
        }
      }

      // Returns to Point mode so only the label remains. The explicit InvalidateVisual covers a
      // Mode that was already Point, where the setter does not redraw.
      this.selectionRectangle.Mode = SelectionMode.Point;
      this.selectionRectangle.InvalidateVisual();
    }

    private void HandleMouseMove(object sender, MouseEventArgs e)
    {
      var position = e.GetPosition(this.canvas);

      // With trays hidden no hover or drag feedback is drawn, although mouse down and up still run
      // their selection logic.
      if (!this.ShowTrays)
      {
        return;
      }

      if (!this.canvas.IsMouseCaptured)
      {
        if (!this.Selecting)
        {
          RackVialItem item = null;

          foreach (var rack in this.RackControls)
          {
            // Racks are searched in order, and the search stops at the first rack with a vial
            // under the cursor.
            var testPoint = this.canvas.TranslatePoint(position, rack.RackSurface);
            item = rack.GetVialAt(testPoint);

            if (item != null)
            {
              break;
            }
          }

          // The label appears only for vials whose own number is hidden, that is, whose height is
          // not above 40. A zero-size rectangle at the cursor anchors the label there.
          if (item != null && item.IsNumberVisible == false)
          {
            // Draw position indicator                
            this.selectionRectangle.Rectangle = new Rect(position, new Size(0, 0));

            // Display the position in a selectionRectangle
            var sb = new System.Text.StringBuilder();
            // For example, display name "A1" with ShowConcecutiveSampleIndex on and index 7 gives
            // "A1 (7)".
            sb.Append(item.Position.DisplayName);

            if (this.ShowConcecutiveSampleIndex)
            {
              sb.AppendFormat(" ({0})", item.Position.ConcecutiveIndex);
            }

            this.selectionRectangle.Text = sb.ToString();
            this.selectionRectangle.Visibility = Visibility.Visible;
          }
          else
          {
            this.selectionRectangle.Visibility = Visibility.Hidden;
          }

          this.selectionRectangle.InvalidateVisual();
        }
      }
      else
      {
        if (this.Selecting)
        {
          // Update the selection rectangle
          var x = this.startDrag.X < position.X ? this.startDrag.X : position.X;
          var y = this.startDrag.Y < position.Y ? this.startDrag.Y : position.Y;

          // Create drag rectangle
          this.selectionRectangle.Mode = SelectionMode.Area;
          // x and y are the smaller coordinates, so the rectangle is valid whichever way the drag
          // goes. Dragging from (50,40) to (20,70) gives a 30 by 30 rectangle at (20,40).
          var dragRectangle = new Rect(x, y, 0, 0);

          var mousePosition = e.GetPosition(this.canvas);
          dragRectangle.Width = Math.Abs(mousePosition.X - this.startDrag.X);
          dragRectangle.Height = Math.Abs(mousePosition.Y - this.startDrag.Y);

          this.selectionRectangle.Rectangle = dragRectangle;

          // Find controls to highlight in selection rectangle
          List<RackVialItem> positions = new List<RackVialItem>();

          foreach (var rack in this.RackControls)
          {
            var topLeft = dragRectangle.TopLeft;
            topLeft = this.canvas.TranslatePoint(topLeft, rack.RackSurface);

            var bottomRight = dragRectangle.BottomRight;
            bottomRight = this.canvas.TranslatePoint(bottomRight, rack.RackSurface);

            var translatedRectangle = new Rect(topLeft, bottomRight);

            // Collects the items each rack returns. Because RackControls can yield a rack more
            // than once, the list may hold repeats; the lowest and highest picks below are
            // unaffected by them.
            positions.AddRange(rack.UpdateVials(translatedRectangle, true, this.unselect));
          }

          // Display the range of the selection rectangle
          if (positions.Any())
          {
            // The label names the vials with the lowest and highest ConcecutiveIndex.
            var leftVial = positions.OrderBy((p) => p.Position.ConcecutiveIndex).ElementAt(0);
            var rightVial = positions.OrderBy((p) => p.Position.ConcecutiveIndex).ElementAt(positions.Count() - 1);

            var sb = new System.Text.StringBuilder();
            sb.Append(leftVial.Position.DisplayName);
            if (this.ShowConcecutiveSampleIndex)
            {
              sb.AppendFormat(" ({0})", leftVial.Position.ConcecutiveIndex);
            }

            // Equals compares references here, so a single vial, even if listed twice, produces a
            // one-line label and two distinct vials produce two lines.
            if (leftVial.Equals(rightVial) == false)
            {
              sb.AppendLine();
              sb.Append(rightVial.Position.DisplayName);

              if (this.ShowConcecutiveSampleIndex)
              {
                sb.AppendFormat(" ({0})", rightVial.Position.ConcecutiveIndex);
              }
            }

            this.selectionRectangle.Text = sb.ToString();

            // Display the rectangle
            this.selectionRectangle.Visibility = Visibility.Visible;
          }
          else
          {
            // When no vial lies inside the rectangle, the whole adorner, rectangle included, is
            // hidden.
            this.selectionRectangle.Visibility = Visibility.Hidden;
          }

          this.selectionRectangle.InvalidateVisual();
        }
      }
    }

    /// <summary>
    /// Triggers the <see cref="PropertyChanged"/> to notify all the subscribers of the change.
    /// </summary>
    /// <param name="property">The property name to notify.</param>
    protected void OnPropertyChanged(string property)
    {
      if (this.PropertyChanged != null)
      {
        this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(property));
      }
    }

    private void HandleMouseEnterLeave(object sender, MouseEventArgs e)
    {
      // Entering shows a crosshair and the adorner, and leaving restores the arrow and hides it.
      // With ShowTrays false, neither cursor nor visibility changes.
      if (this.ShowTrays)
      {
        if (this.IsMouseOver)
        {
          this.Cursor = Cursors.Cross;
          selectionRectangle.Visibility = Visibility.Visible;          
        }
        else
        {
          this.Cursor = Cursors.Arrow;
          selectionRectangle.Visibility = Visibility.Hidden;
        }
      }
    }

    /// <summary>
    /// In canvas coordinates; set on mouse down and read by both the drag rectangle and the click
    /// test.
    /// </summary>
    private Point startDrag;
    /// <summary>
    /// True when the gesture began with the right button held; it is passed as the last argument to
    /// UpdateVial and UpdateVials.
    /// </summary>
    private bool unselect = false;

    private SelectionRectangleAdorner selectionRectangle = null;
  }
}
