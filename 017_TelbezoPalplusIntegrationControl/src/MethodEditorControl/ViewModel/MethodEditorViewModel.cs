/*
 * Presents a method's parameters as an editable, grouped grid and writes the edited values back to
 * the configuration model. When Model is assigned or reloaded, SynchronizeFromModel rebuilds one
 * parameter view model per method parameter. It picks a type-specific view model, applies
 * display-name and tooltip translations, and attaches each parameter to a group item, falling back
 * to a shared default group. Column widths are then sized from measured text, and every parameter
 * is validated so the OK command can enable or disable. Parameters raise validation requests that
 * rerun that check, saving copies each value into Model.MethodValues, and OK or Cancel report
 * through OnFinishInput at most once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Controls.Base;
using Telbezo.Palplus.Integration.Driver.Controls.MethodEditorConfigurations;
using Telbezo.Palplus.Resources;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel
{
    internal class MethodEditorViewModel : SourceViewModelBase<MethodEditorConfiguration>
    {
        private static readonly Logger logger = LogManager.GetLogger(typeof (MethodEditorViewModel).FullName);

        /// <summary>
        /// Padding added to the measured text width for text-box columns, meaning names, plain
        /// values and units; ComboBoxColumnWidthMargin is used instead for enumeration, boolean and
        /// machine-object values, which are measured once per selectable option.
        /// </summary>
        private const double TextBoxColumnWidthMargin = 12.0;
        private const double ComboBoxColumnWidthMargin = 40.0;

        /// <summary>
        /// Holds every parameter view model built by the last sync, read-only ones included;
        /// MethodParameterViewModels filters this list when HideReadOnly is set.
        /// </summary>
        private readonly List<IParameterViewModel> parameterViewModels = new List<IParameterViewModel>();
        private ICommand cancelCommand;
        private Brush alternationBrushEven = MethodEditorTheme.DefaultAlternationBrushEven;

        private Brush alternationBrushOdd = MethodEditorTheme.DefaultAlternationBrushOdd;

        private ICommand setToDefaultCommand;

        private Brush parameterFontBrushEven = MethodEditorTheme.DefaultParameterFontBrush;
        private Brush parameterFontBrushOdd = MethodEditorTheme.DefaultParameterFontBrush;
        private Brush groupingFontBrush = MethodEditorTheme.DefaultGroupingFontBrush;
        private string fontFamily = MethodEditorTheme.DefaultParameterFontFamily;

        private double fontSize = MethodEditorTheme.DefaultParameterFontSize;

        private string groupingFontFamily = MethodEditorTheme.DefaultGroupingFontFamily;

        private double groupingFontSize = MethodEditorTheme.DefaultGroupingFontSize;

        private bool hideReadOnly;

        private double nameColumnWidth;
        private ICommand okCommand;

        private bool showButtons = true;

        /// <summary>
        /// NaN until ToolTipMaxWidth is set; the setter accepts NaN because NaN &lt; 150.0 is
        /// false.
        /// </summary>
        private double toolTipMaxWidth = double.NaN;

        private double unitColumnWidth;
        private double valueColumnWidth;
        /// <summary>
        /// After a sync this list starts with the default group, followed by the model's groups in
        /// the order Model.Groups yields them.
        /// </summary>
        private readonly List<MethodGroupViewModel> methodGroupViewModels = new List<MethodGroupViewModel>();
        /// <summary>
        /// Created once in the constructor and reused by every sync; parameters that appear in no
        /// group get items added to it.
        /// </summary>
        private MethodGroupViewModel defaultMethodGroupViewModel;

        public MethodEditorViewModel()
        {
            Description = string.Empty;
            // OK can execute only while CanCloseMethodEditor is true, which
            // CheckMethodParameterValues maintains; Cancel and Set to Default can always execute.
            okCommand = new DelegateCommand(CloseMethodEditor, o => CanCloseMethodEditor);
            cancelCommand = new DelegateCommand(CancelMethodEditor, o => true);
            setToDefaultCommand = new DelegateCommand(SetToDefault, o => true);
            // Starting minimums: CalculateColumnWidth only widens columns, so these values remain
            // unless some measured text plus its margin exceeds them.
            ParameterNameColumnWidth = 120.0;
            ValueColumnWidth = 70.0;
            UnitColumnWidth = 30.0;
            // Fallback group labelled from resources, with index 1, expanded and initially empty.
            var defaultGroup = new MethodGroup
            {
                GroupName = ControlsResources.MethodEditor_Grid_DefaultGroupLabel,
                Index = 1,
                IsExpanded = true,
                GroupItems = new List<MethodGroupItem>()
            };
            defaultMethodGroupViewModel = new MethodGroupViewModel(defaultGroup);
        }

        public string ParameterFontFamily
        {
            get { return fontFamily; }
            set
            {
                fontFamily = value;
                // Remeasuring on a font change can widen the columns but never narrow them, since
                // CalculateColumnWidth keeps the larger of the old and the measured width; with no
                // parameters loaded it changes nothing.
                CalculateColumnWidth();
                OnPropertyChanged("ParameterFontFamily");
            }
        }

        public double ParameterFontSize
        {
            get { return fontSize; }
            set
            {
                fontSize = value;
                CalculateColumnWidth();
                OnPropertyChanged("ParameterFontSize");
            }
        }

        public Brush ParameterFontBrushEven
        {
            get { return parameterFontBrushEven; }
            set
            {
                parameterFontBrushEven = value;
                OnPropertyChanged("ParameterFontBrushEven");
            }
        }

        public Brush ParameterFontBrushOdd
        {
            get { return parameterFontBrushOdd; }
            set
            {
                parameterFontBrushOdd = value;
                OnPropertyChanged("ParameterFontBrushOdd");
            }
        }

        public string GroupingFontFamily
        {
            get { return groupingFontFamily; }
            set
            {
                groupingFontFamily = value;
                OnPropertyChanged("GroupingFontFamily");
            }
        }

        public double GroupingFontSize
        {
            get { return groupingFontSize; }
            set
            {
                groupingFontSize = value;
                OnPropertyChanged("GroupingFontSize");
            }
        }

        public Brush GroupingFontBrush
        {
            get { return groupingFontBrush; }
            set
            {
                groupingFontBrush = value;
                OnPropertyChanged("GroupingFontBrush");
            }
        }

        public double ParameterNameColumnWidth
        {
            get { return nameColumnWidth; }
            set
            {
                nameColumnWidth = value;
                OnPropertyChanged("ParameterNameColumnWidth");
            }
        }

        public double ToolTipMaxWidth
        {
            get { return toolTipMaxWidth; }
            set
            {
                if (value < 150.0)
                {
                    // Any value below 150.0 is rejected, but NaN passes because no comparison with
                    // NaN is true.
                    throw new ArgumentOutOfRangeException("ToolTipMaxWidth", "ToolTipMaxWidth must be greater or equal 150.0");
                }

                toolTipMaxWidth = value;
                OnPropertyChanged("ToolTipMaxWidth");
            }
        }

        public double UnitColumnWidth
        {
            get { return unitColumnWidth; }
            set
            {
                unitColumnWidth = value;
                OnPropertyChanged("UnitColumnWidth");
            }
        }

        public double ValueColumnWidth
        {
            get { return valueColumnWidth; }
            set
            {
                valueColumnWidth = value;
                OnPropertyChanged("ValueColumnWidth");
            }
        }

        public string Description { get; private set; }

        public bool ShowButtons
        {
            get { return showButtons; }
            set { showButtons = value; OnPropertyChanged("ShowButtons"); }
        }

        public IEnumerable<IParameterViewModel> MethodParameterViewModels
        {
            get
            {
                // The filter is chosen when the getter runs, and the list itself is read lazily
                // when the result is enumerated.
                return HideReadOnly ? parameterViewModels.Where(p => !p.IsReadOnly).Select(p => p) : parameterViewModels.Select(p => p);
            }
        }

        public ICommand OkCommand
        {
            get { return okCommand; }
        }

        public ICommand CancelCommand
        {
            get { return cancelCommand; }
        }

        public ICommand SetToDefaultCommand
        {
            get { return setToDefaultCommand; }
        }

        /// <summary>
        /// Recomputed by CheckMethodParameterValues; it is true when every parameter's
        /// CheckInputValue passes, which includes the case of no parameters at all.
        /// </summary>
        private bool CanCloseMethodEditor { get; set; }

        /// <summary>
        /// Set by the first OK or Cancel execution so that later executions do nothing; this class
        /// never clears it.
        /// </summary>
        public bool IsClosing { get; set; }

        public bool HideReadOnly
        {
            get { return hideReadOnly; }
            set
            {
                hideReadOnly = value;
                // Only MethodParameterViewModels is announced, so bindings re-read the filtered
                // sequence.
                OnPropertyChanged("MethodParameterViewModels");
            }
        }

        public bool IsDirty
        {
            // Considers only the visible parameters, so a changed read-only parameter does not
            // count while HideReadOnly is true.
            get { return MethodParameterViewModels.Any(p => p.IsDirty); }
        }

        public Brush AlternationBrushEven
        {
            get
            {
                return alternationBrushEven;
            }

            set
            {
                // Compares with the current brush so that assigning an equal brush raises no
                // change notification.
                if (!AlternationBrushEven.Equals(value))
                {
                    alternationBrushEven = value;
                    OnPropertyChanged("AlternationBrushEven");
                }
            }
        }

        public Brush AlternationBrushOdd
        {
            get
            {
                return alternationBrushOdd;
            }

            set
            {
                if (!AlternationBrushOdd.Equals(value))
                {
                    alternationBrushOdd = value;
                    OnPropertyChanged("AlternationBrushOdd");
                }
            }
        }

        /// <summary>
        /// Called with true when OK runs and with false when Cancel runs, at most once in total
        /// because of IsClosing.
        /// </summary>
        public Action<bool> OnFinishInput { get; set; }

        public MethodGroupViewModel GetGroupingDescription(string groupName)
        {           
            // Matches group names without regard to case and returns null when no group matches;
            // before the first sync the list is empty.
            return methodGroupViewModels.FirstOrDefault(methodGroup => methodGroup.GroupName.Equals(groupName, StringComparison.InvariantCultureIgnoreCase));
        }

        public bool HasMethodDescription
        {
            // A description made only of whitespace counts as absent; Description starts as an
            // empty string, so Trim has a value before any sync.
            get { return !string.IsNullOrEmpty(Description.Trim()); }
        }

        public bool HasReadOnly
        {
            // Checks the full list regardless of HideReadOnly.
            get { return parameterViewModels.Any(parameterViewModel => parameterViewModel.IsReadOnly); }
        }

        protected override void HandleSaveModel(object sender, EventArgs e)
        {
            // Writes every parameter, hidden read-only ones included, assigning the entry keyed by
            // the parameter name.
            foreach (var parameterViewModel in parameterViewModels)
            {
                Model.MethodValues[parameterViewModel.ParameterDescription.Name] = parameterViewModel.GetValue();
            }
        }

        protected override void SynchronizeFromModel()
        {
            // Both lists are rebuilt from scratch on every sync, so only the current model's
            // parameters and groups remain.
            parameterViewModels.Clear();
            Description = Model.MethodDescription;
            methodGroupViewModels.Clear();
            methodGroupViewModels.Add(defaultMethodGroupViewModel);
            foreach (var group in Model.Groups)
            {
                methodGroupViewModels.Add(new MethodGroupViewModel(group));
            }
            foreach (var parameterDescription in Model.MethodParameters)
            {
                IParameterViewModel viewModel;

                // The checks run in this order and the first match wins: machine-object
                // references, then enumerations, then booleans, then the general text-entry view
                // model.
                if (parameterDescription.ValueType == typeof(MachineObjectReference))
                {
                    var machineObjectMapper = new MachineObjectParameterViewModel(parameterDescription, Model.DataService);
                    machineObjectMapper.SetInitialValue(Model.MethodValues[parameterDescription.Name]);
                    viewModel = machineObjectMapper;
                }
                else if (parameterDescription.IsEnumeration)
                {
                    var enumerationViewModel = new EnumerationParameterViewModel(parameterDescription);
                    enumerationViewModel.SetInitialValue(Model.MethodValues[parameterDescription.Name]);
                    viewModel = enumerationViewModel;
                }
                else if (parameterDescription.ValueType == typeof (Boolean))
                {
                    var booleanViewModel = new BooleanParameterViewModel(parameterDescription);
                    booleanViewModel.SetInitialValue(Model.MethodValues[parameterDescription.Name]);
                    viewModel = booleanViewModel;
                }
                else
                {
                    viewModel = new ParameterViewModel(parameterDescription);
                    viewModel.SetInitialValue(Model.MethodValues[parameterDescription.Name]);
                }

                // Lets each parameter ask for a rerun of CheckMethodParameterValues, which
                // refreshes whether OK can execute.
                viewModel.RequestParameterValidation += OnRequestParameterValidation;
                var parameterName = parameterDescription.Name;
                // Translations match the script name without regard to case; an empty display name
                // or description keeps the parameter's own value.
                ParameterTranslation parameterTranslation = Model.ParameterTranslations.FirstOrDefault(p => p.ParameterScriptName.Equals(parameterName, StringComparison.InvariantCultureIgnoreCase));
                if(parameterTranslation != null )
                {
                    if(! string.IsNullOrEmpty(parameterTranslation.ParameterDisplayName))
                    {
                        viewModel.DisplayName = parameterTranslation.ParameterDisplayName;
                    }
                    if (!string.IsNullOrEmpty(parameterTranslation.ParameterDescription))
                    {
                        viewModel.ParameterToolTip = parameterTranslation.ParameterDescription;
                    }
                }

                // The break leaves only the inner loop, so every group is checked and a matching
                // item in a later group replaces one found earlier; the default group is first in
                // the list.
                foreach (MethodGroupViewModel methodGroupViewModel in methodGroupViewModels)
                {
                    foreach (MethodGroupItemViewModel groupItem in methodGroupViewModel.GroupItems.Where(groupItem => groupItem.ItemName.Equals(parameterName, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        viewModel.MethodGroupItem = groupItem;
                        break;
                    }
                }
                //without the group items is the first group invalid
                if (viewModel.MethodGroupItem == null)
                {
                    // A parameter listed in no group gets a new writable item with index 1 in the
                    // default group, so every parameter ends up with a MethodGroupItem.
                    var defaultGroupItem = new MethodGroupItemViewModel(defaultMethodGroupViewModel,
                        new MethodGroupItem
                        {
                            IsReadOnly = false,
                            PropertyName = viewModel.ParameterDescription.Name,
                            PropertyIndex = 1
                        });
                    defaultMethodGroupViewModel.AddItem(defaultGroupItem);
                    viewModel.MethodGroupItem = defaultGroupItem;
                }
                parameterViewModels.Add(viewModel);
            }

            // Widths are measured only once all parameters exist, and validation runs before the
            // notification so that OK's state is already current.
            CalculateColumnWidth();
            CheckMethodParameterValues();

            // An empty property name tells WPF bindings that every property of this object
            // changed, which covers Description and HasMethodDescription as well.
            OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Widens the name, value and unit columns to fit the widest text measured with the current
        /// parameter font and UI culture, plus a margin. Each column keeps the larger of its
        /// current width and each new measurement, so widths never shrink. Example: with the name
        /// column at 120.0, a display name measuring 100 gives 112 and the column stays at 120; one
        /// measuring 130 gives 142 and the column becomes 142.
        /// </summary>
        private void CalculateColumnWidth()
        {
            foreach (IParameterViewModel viewModel in parameterViewModels)
            {
                var ft = new FormattedText(viewModel.DisplayName,
                    CultureInfo.CurrentUICulture,
                    FlowDirection.LeftToRight,
                    new Typeface(ParameterFontFamily),
                    ParameterFontSize,
                    Brushes.Black);
                var width = ft.Width + TextBoxColumnWidthMargin;
                ParameterNameColumnWidth = width > ParameterNameColumnWidth ? width : ParameterNameColumnWidth;

                // Selection-style parameters are measured once for every option they offer, using
                // the combo box margin, so the value column fits the longest choice.
                if (viewModel is MachineObjectParameterViewModel)
                {
                    foreach (var mapper in (viewModel as MachineObjectParameterViewModel).EnumValues)
                    {
                        ft = new FormattedText(mapper.ObjectName,
                            CultureInfo.CurrentUICulture,
                            FlowDirection.LeftToRight,
                            new Typeface(ParameterFontFamily),
                            ParameterFontSize,
                            Brushes.Black);
                        width = ft.Width + ComboBoxColumnWidthMargin;
                        ValueColumnWidth = width > valueColumnWidth ? width : valueColumnWidth;
                    }
                }
                else if (viewModel is EnumerationParameterViewModel)
                {
                    foreach (var enumValue in (viewModel as EnumerationParameterViewModel).EnumValues)
                    {
                        ft = new FormattedText(enumValue,
                            CultureInfo.CurrentUICulture,
                            FlowDirection.LeftToRight,
                            new Typeface(ParameterFontFamily),
                            ParameterFontSize,
                            Brushes.Black);
                        width = ft.Width + ComboBoxColumnWidthMargin;
                        ValueColumnWidth = width > valueColumnWidth ? width : valueColumnWidth;
                    }
                }
                else if (viewModel is BooleanParameterViewModel)
                {
                    foreach (var enumValue in (viewModel as BooleanParameterViewModel).EnumValues)
                    {
                        ft = new FormattedText(enumValue,
                            CultureInfo.CurrentUICulture,
                            FlowDirection.LeftToRight,
                            new Typeface(ParameterFontFamily),
                            ParameterFontSize,
                            Brushes.Black);
                        width = ft.Width + ComboBoxColumnWidthMargin;
                        ValueColumnWidth = width > ValueColumnWidth ? width : ValueColumnWidth;
                    }
                }
                else
                {
                    // Any other parameter is measured from the text of its current value, using
                    // the text box margin.
                    ft = new FormattedText(((ParameterViewModel)viewModel).Value.ToString(),
                        CultureInfo.CurrentUICulture,
                        FlowDirection.LeftToRight,
                        new Typeface(ParameterFontFamily),
                        ParameterFontSize,
                        Brushes.Black);
                    width = ft.Width + TextBoxColumnWidthMargin;
                    ValueColumnWidth = width > valueColumnWidth ? width : valueColumnWidth;
                }

                // Only parameters with a unit contribute to the unit column width.
                if (((ParameterViewModelBase)viewModel).HasUnit)
                {
                    ft = new FormattedText(viewModel.ParameterDescription.Unit.UnitSymbol,
                        CultureInfo.CurrentUICulture,
                        FlowDirection.LeftToRight,
                        new Typeface(ParameterFontFamily),
                        ParameterFontSize,
                        Brushes.Black);
                    width = ft.Width + TextBoxColumnWidthMargin;
                    UnitColumnWidth = width > unitColumnWidth ? width : unitColumnWidth;
                    logger.Debug("DisplayName: {0} - FormattedText Size: {1}, Font: {2}, FontSize: {3}", viewModel.ParameterDescription.Unit.UnitSymbol,
                        width, ParameterFontFamily, ParameterFontSize);
                }
            }
            OnPropertyChanged("ParameterNameColumnWidth");
            OnPropertyChanged("ValueColumnWidth");
            OnPropertyChanged("UnitColumnWidth");
        }

        /// <summary>
        /// Re-evaluates the parameters that belong to the named group, and an unknown group name
        /// does nothing. Group names match without regard to case, but items match parameters by
        /// exact, case-sensitive name, unlike the case-insensitive matching used during sync.
        /// </summary>
        public void UpdateGroupMembers(string groupName)
        {
            var methodGroupViewModel = methodGroupViewModels.FirstOrDefault(group => group.GroupName.Equals(groupName, StringComparison.InvariantCultureIgnoreCase));
            if (methodGroupViewModel != null)
            {
                foreach (var groupItem in methodGroupViewModel.GroupItems)
                {
                    var parameterViewModel = parameterViewModels.FirstOrDefault(p => p.ParameterDescription.Name.Equals(groupItem.ItemName));
                    if (parameterViewModel != null)
                    {
                        parameterViewModel.EvaluateValue();
                    }
                }
            }
        }

        private void CheckMethodParameterValues()
        {
            // Starts true, so an empty parameter list leaves OK executable; the first failing
            // parameter sets it to false and ends the loop.
            CanCloseMethodEditor = true;
            if (parameterViewModels.Any())
            {
                foreach (IParameterViewModel viewModel in parameterViewModels)
                {
                    if (!viewModel.CheckInputValue())
                    {
                        CanCloseMethodEditor = false;
                        break;
                    }
                }
            }
            // Asks WPF to re-query CanExecute, so the OK button reflects the new
            // CanCloseMethodEditor value.
            CommandManager.InvalidateRequerySuggested();
        }

        private void CloseMethodEditor(DelegateCommand arg1, object arg2)
        {
            // Guards OK and Cancel together, so repeated or mixed invocations report only the
            // first action.
            if (IsClosing)
                return;

            IsClosing = true;
            if (OnFinishInput != null)
                OnFinishInput(true);
        }

        private void CancelMethodEditor(DelegateCommand arg1, object arg2)
        {
            if (IsClosing)
                return;

            IsClosing = true;
            if (OnFinishInput != null)
                OnFinishInput(false);
        }

        private void SetToDefault(DelegateCommand arg1, object arg2)
        {
            // Resets every parameter, hidden read-only ones included.
            foreach (IParameterViewModel viewModel in parameterViewModels)
            {
                viewModel.SetToDefault();
            }
        }

        private void OnRequestParameterValidation(object sender, EventArgs e)
        {
            CheckMethodParameterValues();
        }

        /// <summary>
        /// Unlike CheckMethodParameterValues, this checks every parameter without stopping and
        /// returns one result per failing parameter; an empty result means all parameters passed or
        /// there were none.
        /// </summary>
        internal IEnumerable<MethodEditorValidationResult> Validate()
        {
            var validationResults = new List<MethodEditorValidationResult>();
            if (parameterViewModels.Any())
            {
                foreach (IParameterViewModel viewModel in parameterViewModels)
                {
                    if (!viewModel.CheckInputValue())
                    {
                        validationResults.Add(new MethodEditorValidationResult(viewModel));
                    }
                }
            }
            return validationResults;
        }
    }
}
