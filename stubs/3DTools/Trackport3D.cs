// Stands in for 3DTools' Trackport3D: a control that shows a Viewport3D with a camera looking at its content.
namespace _3DTools
{
    using System.Windows.Controls;
    using System.Windows.Media.Media3D;

    public class Trackport3D : UserControl
    {
        private readonly Viewport3D viewport = new Viewport3D();
        /// <summary>
        /// This Trackball never listens to the mouse, so dragging does not turn the view as it does
        /// in 3DTools; the camera moves only when SetCameraTransform is called.
        /// </summary>
        private readonly Trackball trackball = new Trackball();

        public Trackport3D()
        {
            this.viewport.Camera = new PerspectiveCamera(new Point3D(0, 0, 5), new Vector3D(0, 0, -1), new Vector3D(0, 1, 0), 45);
            this.viewport.Camera.Transform = this.trackball.Transform;
            this.Content = this.viewport;
        }

        public Viewport3D Viewport
        {
            get { return this.viewport; }
        }

        public Trackball Trackball
        {
            get { return this.trackball; }
        }
    }

    /// <summary>
    /// The camera transform of a Trackport3D: a uniform scale, a rotation and a translation, in that order.
    /// </summary>
    public class Trackball
    {
        private readonly ScaleTransform3D scale = new ScaleTransform3D(1, 1, 1);
        private readonly RotateTransform3D rotation = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 1, 0), 0));
        private readonly TranslateTransform3D translation = new TranslateTransform3D();
        private readonly Transform3DGroup transform = new Transform3DGroup();

        public Trackball()
        {
            this.transform.Children.Add(this.scale);
            this.transform.Children.Add(this.rotation);
            this.transform.Children.Add(this.translation);
        }

        public Transform3D Transform
        {
            get { return this.transform; }
        }

        public void SetCameraTransform(double scaleFactor, Vector3D translate, AxisAngleRotation3D rotate)
        {
            this.scale.ScaleX = this.scale.ScaleY = this.scale.ScaleZ = scaleFactor;
            this.rotation.Rotation = rotate;
            this.translation.OffsetX = translate.X;
            this.translation.OffsetY = translate.Y;
            this.translation.OffsetZ = translate.Z;
        }
    }
}
