/*
 * Represents one vial position in a rack as a user control whose Position and selection, preview
 * and mark states are dependency properties. Each change to IsSelected, IsPreview or IsMarked
 * raises PropertyChanged for the derived IsVialShown, so bindings on it refresh. Selecting a vial
 * also clears its preview. Height changes switch IsNumberVisible, which is true only when the
 * control is taller than 40; TrayHolderControl shows a hover label only for vials whose number is
 * hidden.
 */
namespace Telbezo.Palplus.Integration.Controls.Wpf
{
  using System;
  using System.Windows;
  using System.Windows.Controls;

  using Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel;

  /// <summary>
  /// Interaction logic for RackVialItem.xaml
  /// </summary>
  public partial class RackVialItem : UserControl, System.ComponentModel.INotifyPropertyChanged
  {
    public RackVialItem()
    {
      this.InitializeComponent();
    }

    public Position Position
    {
      get
      {
        return (Position)this.GetValue(PositionProperty);
      }

      set
      {
        this.SetValue(PositionProperty, value);
      }
    }

    public bool IsSelected
    {
      get
      {
        return (bool)this.GetValue(IsSelectedProperty);
      }

      set
      {
        this.SetValue(IsSelectedProperty, value);
      }
    }

    public bool IsPreview
    {
      get
      {
        return (bool)this.GetValue(IsPreviewProperty);
      }

      set
      {
        this.SetValue(IsPreviewProperty, value);
      }
    }

    public bool IsMarked
    {
      get
      {
        return (bool)this.GetValue(IsMarkedProperty);
      }

      set
      {
        this.SetValue(IsMarkedProperty, value);
      }
    }

    public bool IsVialShown
    {
      get
      {
        // Not a dependency property; bindings learn of changes only through the PropertyChanged
        // raised by the three change callbacks below.
        return this.IsPreview || this.IsSelected || this.IsMarked;
      }
    }

    public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(
      "IsSelected", 
      typeof(bool), 
      typeof(RackVialItem), 
      new PropertyMetadata(false, HandleIsSelectedChanged));

    internal static readonly DependencyProperty IsPreviewProperty = DependencyProperty.Register(
      "IsPreview", 
      typeof(bool), 
      typeof(RackVialItem), 
      new PropertyMetadata(false, HandlePreviewChanged));

    internal static readonly DependencyProperty IsMarkedProperty = DependencyProperty.Register(
      "IsMarked", 
      typeof(bool), 
      typeof(RackVialItem), 
      new PropertyMetadata(false, HandleMarkedChanged));

    /// <summary>
    /// The metadata has no change callback, so setting Position raises no notification from this
    /// class.
    /// </summary>
    internal static readonly DependencyProperty PositionProperty = DependencyProperty.Register(
      "Position", 
      typeof(Position), 
      typeof(RackVialItem), 
      new PropertyMetadata());

    private static void HandleIsSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      RackVialItem item = d as RackVialItem;

      if (item != null)
      {
        // When IsPreview was true, this assignment runs HandlePreviewChanged, which raises
        // IsVialShown once before the call below raises it again.
        if ((bool)e.NewValue)
        {
          item.IsPreview = false;
        }

        // Raised on every change, true or false, because IsVialShown is an OR of three flags and
        // may or may not have changed.
        item.NotifyIsVialShown();
      }
    }

    private static void HandlePreviewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      RackVialItem item = d as RackVialItem;

      if (item != null)
      {
        item.NotifyIsVialShown();
      }
    }

    private static void HandleMarkedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      RackVialItem item = d as RackVialItem;

      if (item != null)
      {
        item.NotifyIsVialShown();
      }
    }

    private void NotifyIsVialShown()
    {
      if (this.PropertyChanged != null)
      {
        this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsVialShown"));
      }
    }

    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("[");
      sb.Append("VialControl: ");
      sb.Append("index=");
      // For a position with index 5 this yields "[VialControl: index=5]".
      sb.Append(this.Position.Index);
      sb.Append("]");
      return sb.ToString();
    }

    #region INotifyPropertyChanged

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    #endregion

    /// <summary>
    /// Oveerriding this so that I can set the number vidibility based on the height of the vcontrol
    /// <para>This overriding will change the number visibility based on the height of the control</para>
    /// </summary>
    public new double Height
    {
      get
      {
        return base.Height;
      }

      // Because this is declared with new rather than override, assignments that bypass this
      // setter (HeightProperty directly, or a FrameworkElement reference) are handled in
      // OnPropertyChanged, which applies the same rule.
      set
      {
        base.Height = value;

        // Threshold example: a height of 40 hides the number, 40.5 shows it.
        if (base.Height > 40)
        {
          IsNumberVisible = true;
        }
        else
        {
          IsNumberVisible = false;
        }
      }
    }

    protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
    {
      base.OnPropertyChanged(e);
      if (e.Property == HeightProperty)
      {
        // Same rule as the setter above. The default Height is NaN, which compares false, so the
        // number stays hidden. When that setter is used, this also runs, so IsNumberVisible is
        // notified twice.
        this.IsNumberVisible = base.Height > 40;
      }
    }

    /// <summary>
    /// Should we show the number at the front
    /// </summary>
    public bool IsNumberVisible
    {
      get
      {
        return this.isNumberVisible;
      }

      set
      {
        // Notifies on every assignment, even when the value is unchanged.
        this.isNumberVisible = value;
        if (this.PropertyChanged != null)
        {
          this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsNumberVisible"));
        }
      }
    }

    /// <summary>
    /// Starts false, so the number is hidden until a height above 40 is assigned.
    /// </summary>
    private bool isNumberVisible;
  }
}
