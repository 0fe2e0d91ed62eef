/*
 * Base for the method editor controls, exposing the protected viewModel through public properties.
 * Each sizing, brush, font and visibility property passes straight through to the view model, so a
 * derived control must assign viewModel before any member is used. Configuration also connects the
 * view model's finish callback to OnFinished.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel;
using Telbezo.Palplus.Integration.Driver.Controls.MethodEditorConfigurations;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.WPF
{
    internal class MethodEditorControlBase : UserControl
    {
        /// <summary>
        /// Never assigned here; every member of this class dereferences it.
        /// </summary>
        protected MethodEditorViewModel viewModel;

        public MethodEditorControlBase()
        {
        }

        /// <summary>
        /// Measuring first with a tiny size and then with an unbounded one makes the second call
        /// differ from the previous constraint, so WPF recomputes DesiredSize for the unconstrained
        /// case.
        /// </summary>
        public virtual void MeasureDesiredSize()
        {
            Measure(new Size(1, 1));
            Measure(new Size(Double.MaxValue, Double.MaxValue));
        }

        public virtual MethodEditorConfiguration Configuration
        {
            get { return viewModel.Model; }
            // When a non-null configuration is set, the view model's OnFinishInput forwards to
            // whatever OnFinished holds at the time of the call, so OnFinished may be set before
            // or after Configuration; a null OnFinished is ignored.
            set
            {
                viewModel.Model = value;
                if (value != null)
                    viewModel.OnFinishInput = finished => { var handler = OnFinished; if (handler != null) handler(finished); };
            }
        }

        /// <summary>
        /// These properties keep no state of their own; reads and writes go directly to the
        /// matching view model members.
        /// </summary>
        public virtual Double ParameterNameColumnWidth
        {
            get
            {
                return viewModel.ParameterNameColumnWidth;
            }
            set
            {
                viewModel.ParameterNameColumnWidth = value;
            }
        }

        public virtual Double ToolTipMaxWidth
        {
            get
            {
                return viewModel.ToolTipMaxWidth;
            }
            set
            {
                viewModel.ToolTipMaxWidth = value;
            }
        }

        public virtual Double ValueColumnWidth
        {
            get
            {
                return viewModel.ValueColumnWidth;
            }
            set
            {
                viewModel.ValueColumnWidth = value;
            }
        }

        public virtual Double UnitColumnWidth
        {
            get
            {
                return viewModel.UnitColumnWidth;
            }
            set
            {
                viewModel.UnitColumnWidth = value;
            }
        }

        public virtual Brush AlternationBrushEven
        {
            get
            {
                return viewModel.AlternationBrushEven;
            }
            set
            {
                viewModel.AlternationBrushEven = value;
            }
        }

        public virtual Brush AlternationBrushOdd
        {
            get
            {
                return viewModel.AlternationBrushOdd;
            }
            set
            {
                viewModel.AlternationBrushOdd = value;
            }
        }

        public virtual String ParameterFontFamilyName
        {
            get
            {
                return viewModel.ParameterFontFamily;
            }
            set
            {
                viewModel.ParameterFontFamily = value;
            }
        }

        public virtual Double ParameterFontSize
        {
            get
            {
                return viewModel.ParameterFontSize;
            }
            set
            {
                viewModel.ParameterFontSize = value;
            }
        }

        public virtual Brush ParameterFontBrushEven
        {
            get
            {
                return viewModel.ParameterFontBrushEven;
            }
            set
            {
                viewModel.ParameterFontBrushEven = value;
            }
        }

        public virtual Brush ParameterFontBrushOdd
        {
            get
            {
                return viewModel.ParameterFontBrushOdd;
            }
            set
            {
                viewModel.ParameterFontBrushOdd = value;
            }
        }

        public virtual String GroupingFontFamilyName
        {
            get
            {
                return viewModel.GroupingFontFamily;
            }
            set
            {
                viewModel.GroupingFontFamily = value;
            }
        }

        public virtual Double GroupingFontSize
        {
            get
            {
                return viewModel.GroupingFontSize;
            }
            set
            {
                viewModel.GroupingFontSize = value;
            }
        }

        public virtual Brush GroupingFontBrush
        {
            get
            {
                return viewModel.GroupingFontBrush;
            }
            set
            {
                viewModel.GroupingFontBrush = value;
            }
        }

        public virtual Boolean ShowButtons
        {
            get
            {
                return viewModel.ShowButtons;
            }
            set
            {
                viewModel.ShowButtons = value;
            }
        }

        public virtual Boolean HideReadOnlyParameters
        {
            get
            {
                return viewModel.HideReadOnly;
            }
            set
            {
                viewModel.HideReadOnly = value;
            }
        }

        /// <summary>
        /// Read-only; dirtiness is decided entirely by the view model.
        /// </summary>
        public virtual Boolean IsDirty
        {
            get
            {
                return viewModel.IsDirty;
            }
        }

        /// <summary>
        /// Runs the view model's SetToDefaultCommand with a null command parameter.
        /// </summary>
        public virtual void SetToDefault()
        {
            viewModel.SetToDefaultCommand.Execute(null);
        }

        public virtual IEnumerable<MethodEditorValidationResult> Validate()
        {
            return viewModel.Validate();
        }

        /// <summary>
        /// Receives the Boolean passed by the view model when input is finished.
        /// </summary>
        public virtual Action<Boolean> OnFinished { get; set; }
    }
}
