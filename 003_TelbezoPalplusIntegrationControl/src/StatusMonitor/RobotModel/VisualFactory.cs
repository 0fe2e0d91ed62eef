namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Windows.Markup;
    using System.Windows.Media.Media3D;

    /// <summary>
    /// Helper class that loads 3D models for 3D viewer
    /// </summary>
    internal static class VisualFactory
    {
        /// <summary>
        /// Returns a stream of resource viewport that is in the stored in the resources of this assembly.
        /// </summary>
        /// <param name="name">The name of the resource.</param>
        /// <returns>The resource stream or null if the name doesn't match.</returns>
        private static Stream GetResourceStream(string name)
        {
            Assembly assembly = typeof(Robot).Assembly;

            string resourceNamespace = "Telbezo.Palplus.Integration.Controls.Pal3DViewerDesktop.Resources";
            // Resource names follow the pattern "<namespace>.<name>.xaml". For example, "Stack"
            // resolves to "...Resources.Stack.xaml".
            string path = string.Format("{0}.{1}.xaml", resourceNamespace, name);

            return assembly.GetManifestResourceStream(path);
        }

        /// <summary>
        /// Creates a new visual from the supplied model name.
        /// </summary>
        /// <param name="name">The model name.</param>
        /// <returns>A new instance of the 3D scene, or null if no scene found.</returns>
        internal static ModelVisual3D CreateVisual(string name)
        {
            Stopwatch sw = Stopwatch.StartNew();
            sw.Start();
            using (Stream stream = GetResourceStream(name))
            {
                if (stream != null)
                {
                    // XamlReader.Load creates WPF objects, so this must run on a thread that can
                    // create them. A root of another type gives null.
                    ModelVisual3D result = XamlReader.Load(stream) as ModelVisual3D;
                    SpatialFactory.logger.Trace(
                        "Visual {0} load in {1} ms",
                        name,
                        sw.ElapsedMilliseconds);
                    return result;
                }
            }

            // A missing resource returns null, which callers treat as no spatial.
            return null;
        }
    }
}
