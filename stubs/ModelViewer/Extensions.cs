// Stands in for the 3D model viewer's Extensions: attached properties that mark a 3D model's parts with an
// interaction root, a name and whether the part can be controlled.
namespace ModelViewer
{
    using System.Windows;

    public static class Extensions
    {
        public static readonly DependencyProperty InteractionRootProperty =
            DependencyProperty.RegisterAttached("InteractionRoot", typeof(string), typeof(Extensions), new PropertyMetadata(null));

        public static readonly DependencyProperty ControllableProperty =
            DependencyProperty.RegisterAttached("Controllable", typeof(bool), typeof(Extensions), new PropertyMetadata(false));

        public static readonly DependencyProperty NameProperty =
            DependencyProperty.RegisterAttached("Name", typeof(string), typeof(Extensions), new PropertyMetadata(null));

        public static string GetInteractionRoot(DependencyObject element)
        {
            return (string)element.GetValue(InteractionRootProperty);
        }

        public static void SetInteractionRoot(DependencyObject element, string value)
        {
            element.SetValue(InteractionRootProperty, value);
        }

        public static bool GetControllable(DependencyObject element)
        {
            return (bool)element.GetValue(ControllableProperty);
        }

        public static void SetControllable(DependencyObject element, bool value)
        {
            element.SetValue(ControllableProperty, value);
        }

        public static string GetName(DependencyObject element)
        {
            return (string)element.GetValue(NameProperty);
        }

        public static void SetName(DependencyObject element, string value)
        {
            element.SetValue(NameProperty, value);
        }
    }
}
