/*
 * Picks the WPF template for a parameter row from its description: Boolean, Vector, machine object
 * reference, enumeration, String, with every other type falling back to the float template. Items
 * that are not IParameterViewModel get no template.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Integration.Controls.MethodEditorControl.ViewModel;
using MachineObjectReference = Telbezo.Palplus.Base.MachineObjectReference;
using Vector = Telbezo.Palplus.Base.Mathematics.Vector;

namespace Telbezo.Palplus.Integration.Controls.MethodEditorControl.WPF.Template
{
    internal class MethodParameterTemplateSelector : DataTemplateSelector
    {
        public DataTemplate FloatParameterTemplate { get; set; }
        public DataTemplate TextParameterTemplate { get; set; }
        public DataTemplate EnumParameterTemplate { get; set; }
        public DataTemplate BooleanParameterTemplate { get; set; }
        public DataTemplate MachineObjectReferenceTemplate { get; set; }

        public override DataTemplate SelectTemplate(Object item, DependencyObject container)
        {
            IParameterViewModel paramVM = item as IParameterViewModel;
            DataTemplate dataTemplate = null;

            if (paramVM != null)
            {
                // Order matters: the enumeration test runs before the String test, so an
                // enumeration with String values gets the enum template, and Vector values are
                // edited as text.
                if (paramVM.ParameterDescription.ValueType == typeof(Boolean))
                        dataTemplate = BooleanParameterTemplate;
                else
                    if (paramVM.ParameterDescription.ValueType == typeof(Vector))
                        dataTemplate = TextParameterTemplate;
                    else
                        if (paramVM.ParameterDescription.ValueType == typeof(MachineObjectReference))
                            dataTemplate = MachineObjectReferenceTemplate;
                        else
                            if (paramVM.ParameterDescription.IsEnumeration)
                                dataTemplate = EnumParameterTemplate;
                            else
                                if (paramVM.ParameterDescription.ValueType == typeof(String))
                                    dataTemplate = TextParameterTemplate;
                                else
                                    dataTemplate = FloatParameterTemplate;
            }

            // Null when the item is not a parameter view model.
            return dataTemplate;
        }
    }
}
