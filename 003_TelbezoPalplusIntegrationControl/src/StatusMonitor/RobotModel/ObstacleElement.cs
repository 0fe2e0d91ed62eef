/*
 * Draws an inaccessible-space cuboid as a semi-transparent blue box in a WPF 3D scene, with a
 * tooltip giving the owner's path, origin and size. The constructor builds a two-child
 * Model3DGroup, puts a frozen material on the second child and fills it with a mesh from
 * Tessellate. The mesh size comes from the cuboid's width, depth and height. Replacing the
 * obstacle rebuilds the mesh. A per-frame CompositionTarget.Rendering handler waits until the
 * element has a visual parent, then unsubscribes and calls UpdateLines once, and UpdateGeometry
 * re-arms that handler after each rebuild.
 */
namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using Telbezo.Palplus.PalPlusApi;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Media3D;

    public class ObstacleElement : UIElement3D
    {
        /// <summary>
        /// The Length and Name properties read this on every access, so assigning a new obstacle
        /// changes them at once.
        /// </summary>
        private InaccessibleSpaceData obstacle;
        /// <summary>
        /// True once OnRender has seen a visual parent and unsubscribed. While false the Rendering
        /// handler is still subscribed, so UpdateGeometry re-subscribes only when this is true and
        /// never adds a second subscription.
        /// </summary>
        private bool rendered;

        public ObstacleElement(InaccessibleSpaceData obstacle)
        {
            // Rejected up front because the Length, Name and tooltip code dereference the obstacle
            // without further checks.
            if (obstacle == null)
            {
                throw new ArgumentNullException("obstacle");
            }
            this.obstacle = obstacle;
            MaterialGroup group = new MaterialGroup();
            // Alpha 150 of 255 makes the diffuse layer about 59% opaque, so objects behind the
            // obstacle stay visible through it.
            group.Children.Add(new DiffuseMaterial(new SolidColorBrush(Color.FromArgb(150, Colors.Blue.R, Colors.Blue.G, Colors.Blue.B))));
            // Specular power 85 gives a fairly tight highlight with a light blue tint.
            group.Children.Add(new SpecularMaterial(new SolidColorBrush(Color.FromArgb(0xff, 0x66, 0x66, 0xff)), 85.0));
            group.Children.Add(new EmissiveMaterial(Brushes.Black));
            // The group must exist before SolidModel is used below, because that property reads
            // Children[1] of this group. Index 0 is the edge slot and index 1 is the solid slot.
            Visual3DModel = new Model3DGroup {
                Children = { new GeometryModel3D(), new GeometryModel3D() }
            };
            // Frozen before assignment, so the material is read-only from here on.
            group.Freeze();
            SolidModel.Material = group;
            InitializeGeometry();
            // Raised once per rendered frame until OnRender removes it.
            CompositionTarget.Rendering += new EventHandler(OnRender);
            UpdateTooltip();
        }

        /// <summary>
        /// Builds a bold name line plus origin and size lines, each number with two decimals and a
        /// cm suffix. For example, a width of 40 prints as 40.00cm.
        /// </summary>
        private void UpdateTooltip()
        {
            StackPanel panel = new StackPanel();
            panel.Orientation = Orientation.Vertical;
            panel.Children.Add(new TextBlock { Text = this.Name, FontWeight = FontWeights.Bold });
            panel.Children.Add(new TextBlock { Text = string.Format("origin={0:f2}cm, {1:f2}cm, {2:f2}cm", this.obstacle.Cuboid.Origin.X, this.obstacle.Cuboid.Origin.Y, this.obstacle.Cuboid.Origin.Z) });
            panel.Children.Add(new TextBlock { Text = string.Format(string.Format("dimension={0:f2}cm, {1:f2}cm, {2:f2}cm", this.obstacle.Cuboid.Width, this.obstacle.Cuboid.Depth, this.obstacle.Cuboid.Height), new object[0]) });
            // Uses the FrameworkElement tooltip dependency property to attach the panel to this 3D
            // element.
            base.SetValue(FrameworkElement.ToolTipProperty, panel);
        }

        private Model3DGroup Group
        {
            get { return (this.Visual3DModel as Model3DGroup); }
        }

        private GeometryModel3D EdgeModel
        {
            get { return (this.Group.Children[0] as GeometryModel3D); }
        }

        /// <summary>
        /// Half lengths centre the box on the local origin, so a width of 40 gives X from -20 to
        /// +20. The mesh does not use Cuboid.Origin.
        /// </summary>
        private double ExtentX
        {
            get { return (this.LengthX / 2.0); }
        }

        private double ExtentY
        {
            get { return (this.LengthY / 2.0); }
        }

        private double ExtentZ
        {
            get { return (this.LengthZ / 2.0); }
        }

        private GeometryModel3D SolidModel
        {
            get { return (this.Group.Children[1] as GeometryModel3D); }
        }

        private void InitializeGeometry()
        {
            this.SolidModel.Geometry = this.Tessellate();
        }

        public double LengthX
        {
            get { return this.obstacle.Cuboid.Width; }
        }

        public double LengthY
        {
            get { return this.obstacle.Cuboid.Depth; }
        }

        public double LengthZ
        {
            get { return this.obstacle.Cuboid.Height; }
        }

        /// <summary>
        /// Assigning a value that differs by != rebuilds the mesh from the new cuboid sizes. An
        /// equal value does nothing.
        /// </summary>
        public InaccessibleSpaceData Obstacle
        {
            get { return this.obstacle; }
            set
            {
                if (this.Obstacle != value)
                {
                    this.obstacle = value;
                    this.UpdateGeometry();
                }
            }
        }

        /// <summary>
        /// Taken from the path of the owner's address, and shown as the tooltip title.
        /// </summary>
        public string Name
        {
            get { return this.obstacle.Owner.Address.AbsolutePath; }
        }

        /// <summary>
        /// Polls every frame because the element has no visual parent at construction. The first
        /// frame that finds a parent runs UpdateLines once.
        /// </summary>
        private void OnRender(object sender, EventArgs e)
        {
            if (!this.rendered && (VisualTreeHelper.GetParent(this) != null))
            {
                this.rendered = true;
                // A new delegate for the same instance method compares equal, so this removes the
                // subscription made in the constructor or in UpdateGeometry.
                CompositionTarget.Rendering -= new EventHandler(OnRender);
                this.UpdateLines();
            }
        }

        /// <summary>
        /// Builds the box from 36 unshared vertices, six per face, forming two triangles each.
        /// Corners repeat on every face so each face keeps its own flat normal instead of an
        /// averaged one.
        /// </summary>
        private MeshGeometry3D Tessellate()
        {
            MeshGeometry3D mesh = new MeshGeometry3D();
            // Z- square.
            mesh.Positions.Add(new Point3D(-this.ExtentX, -this.ExtentY, -this.ExtentZ));
            mesh.Positions.Add(new Point3D(-this.ExtentX, this.ExtentY, -this.ExtentZ));
            mesh.Positions.Add(new Point3D(this.ExtentX, this.ExtentY, -this.ExtentZ));
            // Vertices 2 and 3 are the same corner. The first triangle is 0,1,2 and the second is
            // 3,4,5, ending back at vertex 0's corner, which splits the square along its diagonal.
            mesh.Positions.Add(new Point3D(this.ExtentX, this.ExtentY, -this.ExtentZ));
            mesh.Positions.Add(new Point3D(this.ExtentX, -this.ExtentY, -this.ExtentZ));
            mesh.Positions.Add(new Point3D(-this.ExtentX, -this.ExtentY, -this.ExtentZ));
            // Z+ square.
            mesh.Positions.Add(new Point3D(-this.ExtentX, -this.ExtentY, this.ExtentZ));
            mesh.Positions.Add(new Point3D(this.ExtentX, -this.ExtentY, this.ExtentZ));
            mesh.Positions.Add(new Point3D(this.ExtentX, this.ExtentY, this.ExtentZ));
            mesh.Positions.Add(new Point3D(this.ExtentX, this.ExtentY, this.ExtentZ));
            mesh.Positions.Add(new Point3D(-this.ExtentX, this.ExtentY, this.ExtentZ));
            mesh.Positions.Add(new Point3D(-this.ExtentX, -this.ExtentY, this.ExtentZ));
            // Y- square.
            mesh.Positions.Add(new Point3D(-this.ExtentX, -this.ExtentY, -this.ExtentZ));
            mesh.Positions.Add(new Point3D(this.ExtentX, -this.ExtentY, -this.ExtentZ));
            mesh.Positions.Add(new Point3D(this.ExtentX, -this.ExtentY, this.ExtentZ));
            mesh.Positions.Add(new Point3D(this.ExtentX, -this.ExtentY, this.ExtentZ));
            mesh.Positions.Add(new Point3D(-this.ExtentX, -this.ExtentY, this.ExtentZ));
            mesh.Positions.Add(new Point3D(-this.ExtentX, -this.ExtentY, -this.ExtentZ));
            // X+ square.
            mesh.Positions.Add(new Point3D(this.ExtentX, -this.ExtentY, -this.ExtentZ));
            mesh.Positions.Add(new Point3D(this.ExtentX, this.ExtentY, -this.ExtentZ));
            mesh.Positions.Add(new Point3D(this.ExtentX, this.ExtentY, this.ExtentZ));
            mesh.Positions.Add(new Point3D(this.ExtentX, this.ExtentY, this.ExtentZ));
            mesh.Positions.Add(new Point3D(this.ExtentX, -this.ExtentY, this.ExtentZ));
            mesh.Positions.Add(new Point3D(this.ExtentX, -this.ExtentY, -this.ExtentZ));
            // Y+ square.
            mesh.Positions.Add(new Point3D(this.ExtentX, this.ExtentY, -this.ExtentZ));
            mesh.Positions.Add(new Point3D(-this.ExtentX, this.ExtentY, -this.ExtentZ));
            mesh.Positions.Add(new Point3D(-this.ExtentX, this.ExtentY, this.ExtentZ));
            mesh.Positions.Add(new Point3D(-this.ExtentX, this.ExtentY, this.ExtentZ));
            mesh.Positions.Add(new Point3D(this.ExtentX, this.ExtentY, this.ExtentZ));
            mesh.Positions.Add(new Point3D(this.ExtentX, this.ExtentY, -this.ExtentZ));
            // X- square.
            mesh.Positions.Add(new Point3D(-this.ExtentX, this.ExtentY, -this.ExtentZ));
            mesh.Positions.Add(new Point3D(-this.ExtentX, -this.ExtentY, -this.ExtentZ));
            mesh.Positions.Add(new Point3D(-this.ExtentX, -this.ExtentY, this.ExtentZ));
            mesh.Positions.Add(new Point3D(-this.ExtentX, -this.ExtentY, this.ExtentZ));
            mesh.Positions.Add(new Point3D(-this.ExtentX, this.ExtentY, this.ExtentZ));
            mesh.Positions.Add(new Point3D(-this.ExtentX, this.ExtentY, -this.ExtentZ));
            // Normals follow the face order of the positions above (Z-, Z+, Y-, X+, Y+, X-), six
            // per face, so normal i belongs to position i.
            for (int i = 0; i < 6; i++)
            {
                mesh.Normals.Add(new Vector3D(0.0, 0.0, -1.0));
            }
            for (int j = 0; j < 6; j++)
            {
                mesh.Normals.Add(new Vector3D(0.0, 0.0, 1.0));
            }
            for (int k = 0; k < 6; k++)
            {
                mesh.Normals.Add(new Vector3D(0.0, -1.0, 0.0));
            }
            for (int m = 0; m < 6; m++)
            {
                mesh.Normals.Add(new Vector3D(1.0, 0.0, 0.0));
            }
            for (int n = 0; n < 6; n++)
            {
                mesh.Normals.Add(new Vector3D(0.0, 1.0, 0.0));
            }
            for (int p = 0; p < 6; p++)
            {
                mesh.Normals.Add(new Vector3D(-1.0, 0.0, 0.0));
            }
            // Indices simply run from 0 to 35 because each triangle already has its own three
            // vertices in sequence.
            mesh.TriangleIndices = new Int32Collection(new int[] { 
                0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 
                16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 
                32, 33, 34, 35
             });
            // One UV per vertex, 36 in all, mapping each face onto the unit square.
            mesh.TextureCoordinates = new PointCollection(new Point[] { 
                new Point(1.0, 0.0), new Point(1.0, 1.0), new Point(0.0, 1.0), new Point(0.0, 1.0), new Point(0.0, 0.0), new Point(1.0, 0.0), new Point(0.0, 0.0), new Point(1.0, 0.0), new Point(1.0, 1.0), new Point(1.0, 1.0), new Point(0.0, 1.0), new Point(0.0, 0.0), new Point(0.0, 0.0), new Point(1.0, 0.0), new Point(1.0, 1.0), new Point(1.0, 1.0), 
                new Point(0.0, 1.0), new Point(0.0, 0.0), new Point(1.0, 0.0), new Point(1.0, 1.0), new Point(0.0, 1.0), new Point(0.0, 1.0), new Point(0.0, 0.0), new Point(1.0, 0.0), new Point(1.0, 1.0), new Point(0.0, 1.0), new Point(0.0, 0.0), new Point(0.0, 0.0), new Point(1.0, 0.0), new Point(1.0, 1.0), 
                new Point(0.0, 1.0), new Point(0.0, 0.0), new Point(1.0, 0.0), new Point(1.0, 0.0), new Point(1.0, 1.0), new Point(0.0, 1.0)
             });
            // Frozen before it becomes the geometry, so it is never edited afterwards, and every
            // rebuild makes a fresh mesh.
            mesh.Freeze();
            return mesh;
        }

        /// <summary>
        /// Swaps in a fresh mesh. If the one-shot render pass has already run, this re-arms it so
        /// it runs again once the element has a parent.
        /// </summary>
        private void UpdateGeometry()
        {
            this.SolidModel.Geometry = this.Tessellate();
            if (this.rendered)
            {
                this.rendered = false;
                CompositionTarget.Rendering += new EventHandler(OnRender);
            }
        }

        private void UpdateLines()
        {
        }
    }
}
