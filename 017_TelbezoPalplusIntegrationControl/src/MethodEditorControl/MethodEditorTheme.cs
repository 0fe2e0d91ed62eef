using System;
using System.Windows.Media;
using Telbezo.Palplus.Integration.Controls.MethodEditorControl.Forms;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl
{
    /// <summary>
    /// Theming class for the MethodEditor control.
    /// </summary>
    public class MethodEditorTheme
    {
        /// <summary>
        /// Default font family name for parameter name labels
        /// </summary>
        internal const string DefaultParameterFontFamily = "Tahoma";

        /// <summary>
        /// Default font size for parameter name labels
        /// </summary>
        internal const double DefaultParameterFontSize = 12;

        /// <summary>
        /// Default font family name for group labels
        /// </summary>
        internal const string DefaultGroupingFontFamily = "Arial";

        /// <summary>
        /// Default font size for group labels
        /// </summary>
        internal const double DefaultGroupingFontSize = 18;

        /// <summary>
        /// PropertyChanged event to notify parameter views of the change
        /// </summary>
        internal event EventHandler<MethodEditorThemeChangedValueEventArgs> ValueChanged;

        /// <summary>
        /// Default brush for even alternation rows
        /// </summary>
        internal static readonly LinearGradientBrush DefaultAlternationBrushEven = new LinearGradientBrush(Color.FromRgb(218, 238, 243), Color.FromRgb(218, 238, 243), 0);

        /// <summary>
        /// Default brush for odd alternation rows
        /// </summary>
        internal static readonly LinearGradientBrush DefaultAlternationBrushOdd = new LinearGradientBrush(Color.FromRgb(183, 222, 232), Color.FromRgb(183, 222, 232), 0);

        /// <summary>
        /// Default SolidColor Brush for a parameter
        /// </summary>
        internal static readonly SolidColorBrush DefaultParameterFontBrush = new SolidColorBrush(Colors.Black);

        /// <summary>
        /// Default SolidColor Brush for a group
        /// </summary>
        internal static readonly SolidColorBrush DefaultGroupingFontBrush = new SolidColorBrush(Colors.Gray);

        /// <summary>
        /// Backing fields for the public properties below; every write goes through a property
        /// setter so listeners receive a ValueChanged notification.
        /// </summary>
        private Brush alternationBrushEven;
        private Brush alternationBrushOdd;
        private string parameterFontFamilyName;
        private double parameterFontSize;
        private Brush parameterFontBrushEven;
        private Brush parameterFontBrushOdd;
        private string groupingFontFamilyName;
        private double groupingFontSize;
        private Brush groupingFontBrush;

        #region CTOR

        /// <summary>
        /// Min theme constructor
        /// </summary>
        public MethodEditorTheme() : this(DefaultAlternationBrushEven, DefaultAlternationBrushOdd)
        {
        }

        /// <summary>
        /// Based on MethodEditorTheme () and almost all graphical elements of it (Alternation colors, font),
        /// and allows to define also the alternation color done by the method editor (by default).
        /// </summary>
        /// <param name="alternationBrushEven">Brush to be applied to even Parameters</param>
        /// <param name="alternationBrushOdd">Brush to be applied to odd Parameters</param>
        public MethodEditorTheme(Brush alternationBrushEven, Brush alternationBrushOdd) : this(
            DefaultParameterFontFamily, DefaultParameterFontSize, DefaultGroupingFontFamily, DefaultGroupingFontSize,
            DefaultGroupingFontBrush, DefaultParameterFontBrush, DefaultParameterFontBrush, alternationBrushEven, alternationBrushOdd)
        {
        }

        /// <summary>
        /// Based on MethodEditorTheme (string, double, string, double) and almost all graphical elements of it 
        /// (Alternation colors, font), and allows to define also the alternation color done by the method editor (by default).
        /// </summary>
        /// <param name="parameterFontFamily">Font family name for parameter name labels</param>
        /// <param name="parameterFontSize">Font size for parameter name labels</param>
        /// <param name="groupingFontFamily">Font family name for grouping labels</param>
        /// <param name="groupingFontSize">Font size for grouping labels</param>
        public MethodEditorTheme(string parameterFontFamily, double parameterFontSize, string groupingFontFamily, double groupingFontSize) : this(
            parameterFontFamily, parameterFontSize, groupingFontFamily, groupingFontSize,
            DefaultGroupingFontBrush, DefaultParameterFontBrush, DefaultParameterFontBrush, DefaultAlternationBrushEven,
            DefaultAlternationBrushOdd)
        {
        }

        /// <summary>
        /// Creates MethodEditorTheme with the defined brushes.
        /// </summary>
        /// <param name="parameterFontFamily">Font family name for parameter name labels</param>
        /// <param name="parameterFontSize">Font size for parameter name labels</param>
        /// <param name="groupingFontFamily">Font family name for grouping labels</param>
        /// <param name="groupingFontSize">Font size for grouping labels</param>
        /// <param name="groupingFontBrush">Brush to be applied to the grouping fonts</param>
        /// <param name="parameterFontBrushEven">Brush to be applied to the fonts of even parameters</param>
        /// <param name="parameterFontBrushOdd">Brush to be applied to the fonts of odd parameters</param>
        /// <param name="alternationBrushEven">Brush to be applied to even Parameters</param>
        /// <param name="alternationBrushOdd">Brush to be applied to odd Parameters</param>
        public MethodEditorTheme(string parameterFontFamily, double parameterFontSize, string groupingFontFamily, double groupingFontSize, 
            Brush groupingFontBrush, Brush parameterFontBrushEven, Brush parameterFontBrushOdd, Brush alternationBrushEven, Brush alternationBrushOdd)
        {
            // Assigning through the properties raises ValueChanged for each one, but no handler
            // can be attached yet inside the constructor, so these calls notify nobody.
            this.ParameterFontFamilyName = parameterFontFamily;
            this.ParameterFontSize = parameterFontSize;
            this.ParameterFontBrushEven = parameterFontBrushEven;
            this.ParameterFontBrushOdd = parameterFontBrushOdd;
            this.GroupingFontFamilyName = groupingFontFamily;
            this.GroupingFontSize = groupingFontSize;
            this.GroupingFontBrush = groupingFontBrush;
            // The alternation brushes come from the caller unchanged; the two convenience
            // constructors pass the shared static defaults, so every theme built from them points
            // at the same brush instances.
            this.AlternationBrushEven = alternationBrushEven;
            this.AlternationBrushOdd = alternationBrushOdd;
        }

        #endregion

        #region PROPERTIES


        /// <summary>
        /// Which Brush we want to apply to the even alternation rows. Will be painted with the specified.
        /// </summary>
        public Brush AlternationBrushEven
        {
            get { return alternationBrushEven; }
            set
            {
                // No equality check: assigning the same brush again still raises ValueChanged, so
                // views refresh on every set.
                alternationBrushEven = value;
                PropertyChanged("AlternationBrushEven");
            }
        }

        /// <summary>
        /// Which Brush we want to apply to the odd alternation rows. Will be painted with the specified.
        /// </summary>
        public Brush AlternationBrushOdd
        {
            get { return alternationBrushOdd; }
            set
            {
                alternationBrushOdd = value;
                PropertyChanged("AlternationBrushOdd");
            }
        }

        /// <summary>
        /// With which FontFamilyName we want to display our parameter names. Will be changed with the specified one.
        /// </summary>
        public string ParameterFontFamilyName
        {
            get { return parameterFontFamilyName; }
            set
            {
                // Null or empty names are stored as given; nothing here checks that the font
                // family exists.
                parameterFontFamilyName = value;
                PropertyChanged("ParameterFontFamilyName");
            }
        }

        /// <summary>
        /// Which FontSize we want to use to display our parameter names. Will be changed with the specified one.
        /// </summary>
        public double ParameterFontSize
        {
            get { return parameterFontSize; }
            set
            {
                // Any double is accepted, including zero or negative sizes; checking is left to
                // whatever uses the value.
                parameterFontSize = value;
                PropertyChanged("ParameterFontSize");
            }
        }

        /// <summary>
        /// Which Brush we want to use to display the font of the even parameters. Will be changed with the specified one.
        /// </summary>
        public Brush ParameterFontBrushEven
        {
            get { return parameterFontBrushEven; }
            set
            {
                parameterFontBrushEven = value;
                PropertyChanged("ParameterFontBrushEven");
            }
        }

        /// <summary>
        /// Which Brush we want to use to display the font of the odd parameters. Will be changed with the specified one.
        /// </summary>
        public Brush ParameterFontBrushOdd
        {
            get { return parameterFontBrushOdd; }
            set
            {
                parameterFontBrushOdd = value;
                PropertyChanged("ParameterFontBrushOdd");
            }
        }

        /// <summary>
        /// With which FontFamilyName we want to display our group names. Will be changed with the specified one.
        /// </summary>
        public string GroupingFontFamilyName
        {
            get { return groupingFontFamilyName; }
            set
            {
                groupingFontFamilyName = value;
                PropertyChanged("GroupingFontFamilyName");
            }
        }

        /// <summary>
        /// Which FontSize we want to use to display our group names. Will be changed with the specified one.
        /// </summary>
        public double GroupingFontSize
        {
            get { return groupingFontSize; }
            set
            {
                groupingFontSize = value;
                PropertyChanged("GroupingFontSize");
            }
        }

        /// <summary>
        /// Which Brush we want to use to display the font of the group names. Will be changed with the specified one.
        /// </summary>
        public Brush GroupingFontBrush
        {
            get { return groupingFontBrush; }
            set
            {
                groupingFontBrush = value;
                PropertyChanged("GroupingFontBrush");
            }
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Notify method about value change
        /// </summary>
        /// <param name="propertyName">Property name of which value changed </param>
        private void PropertyChanged(string propertyName)
        {
            // The null check avoids a NullReferenceException when no view has subscribed. The
            // handler is read twice, so a handler removed between the check and the call on
            // another thread could still race.
            if (ValueChanged != null)
            {
                // Listeners get only the property name; they must read the new value back from the
                // theme.
                ValueChanged(this, new MethodEditorThemeChangedValueEventArgs(propertyName));
            }
        }

        #endregion
    }
}
