namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using System;
    using System.Windows.Media.Media3D;
    using System.Windows.Controls;
    using Telbezo.Palplus.Integration.Controls.Interaction;
    using Telbezo.Palplus.Integration.Controls.ViewModel.RobotModel;
    using NLog;
    using Telbezo.Palplus.Base.ParameterFramework;
    using System.Windows;

    /// <summary>
    /// Robot Head Model
    /// </summary>
    internal class RobotHead : Part
    {
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly Logger logger = LogManager.GetLogger("Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel.RobotHead");

        /// <summary>
        /// The mounted tool
        /// </summary>
        private Tool mountedTool;

        /// <summary>
        /// Fires when ever a new tool is feeded to control
        /// </summary>
        public event EventHandler<ToolChangeEventArgs> ToolChangedEvent;

        public RobotHead()
            : base()
        {
        }

        /// <summary>
        /// Called during the object's initialization.
        /// </summary>
        protected override void InitializeSpatial()
        {
            InteractionModel interactionModel = InteractionModel;

            // Vertical travel uses ZAxisTransform, and horizontal travel uses ArmTransform. The
            // heads are positioned by both.
            TransformObject = interactionModel.GetInteractionObject("ZAxisTransform") as TranslateTransform3D;
            MainVisual = InteractionModel.GetInteractionObject("ToolMounting") as ModelVisual3D;
            ArmTransform = interactionModel.GetInteractionObject("ArmTransform") as TranslateTransform3D;
        }

        /// <summary>
        /// The arm view model supplies the tool control used by Robot.UpdateTool. It is set after
        /// Attach.
        /// </summary>
        public RobotArmModel RobotArm
        {
            get; set;
        }
            

        /// <summary>
        /// Gets or sets the arm transform.
        /// </summary>
        /// <value>
        /// The arm transform.
        /// </value>
        private TranslateTransform3D ArmTransform
        {
            get; set;
        }

        /// <summary>
        /// Gets or sets the z position.
        /// </summary>
        /// <value>
        /// The z position.
        /// </value>
        public double ZPosition
        {
            get { return -TransformObject.OffsetY; }
            // Writes the negated value to OffsetY, and the getter negates OffsetY again, so
            // reading back gives the value that was set.
            set { TransformObject.OffsetY = -value; }
        }

        /// <summary>
        /// Gets or sets the x position.
        /// </summary>
        /// <value>
        /// The x position.
        /// </value>
        public double XPosition
        {
            get { return ArmTransform.OffsetX; }
            set { ArmTransform.OffsetX = value; }
        }

        /// <summary>
        /// Gets or sets the y position.
        /// </summary>
        /// <value>
        /// The y position.
        /// </value>
        public double YPosition
        {
            // Model Y maps onto the WPF Z offset.
            get { return ArmTransform.OffsetZ; }
            set { ArmTransform.OffsetZ = value; }
        }

        /// <summary>
        /// Gets or sets the mounted tool.
        /// </summary>
        /// <value>
        /// The mounted tool.
        /// </value>
        internal Tool MountedTool
        {
            get
            {
                return this.mountedTool;
            }

            set
            {
                // A previous tool is detached only when this head still owns it. When another head
                // has taken it, the old tool is left alone and no removal event fires.
                if (this.mountedTool != null && this.mountedTool.Parent == this)
                {
                    this.mountedTool.Detach();
                    this.mountedTool.Parent = null;

                    logger.Debug("Remove tool {0} to datalogging", this.mountedTool);
                    // The removal event carries the reference of the removed tool.
                    this.OnToolChangedEvent(new ToolChangeEventArgs(this.mountedTool.MachineObjectReference));
                }

                this.mountedTool = value;

                if (value != null)
                {
                    // The tool is taken off any previous parent first, so one Tool instance never
                    // stays attached under two heads.
                    value.Detach();
                    value.Parent = null;
                    this.mountedTool.Parent = this;
                    // The translation is reset so the tool sits at the mounting point.
                    this.mountedTool.Translation = new Vector3D(0, 0, 0);
                    this.mountedTool.Attach();

                    logger.Debug("Add tool {0} to datalogging", value);
                    // Mounting fires the Empty event, so listeners see a null reference on mount.
                    this.OnToolChangedEvent(ToolChangeEventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Called by the Initialize method for data reload.
        /// </summary>
        protected override void UpdateData()
        {
        }

        #region Implementation of Spatial

        /// <summary>
        /// Called by the Update method for self-reload.
        /// </summary>
        protected override void UpdateSpatial()
        {
        }

        /// <summary>
        /// Called by the Initialize method for self-initialization; all inheriting classes should override this method to perform
        ///             their self-initialization logic.
        /// </summary>
        protected override void OnAttach()
        {
            Spatial parent = this.Parent;
            // The head attaches its root visual under the parent's AttachVisual, not under its own
            // MainVisual.
            ModelVisual3D visual = InteractionModel.GetInteractionObject(InteractionModel.InteractionRoot) as ModelVisual3D;

            if (parent != null && parent.AttachVisual != null && visual != null)
            {
                parent.AttachVisual.Children.Add(visual);
            }
        }

        /// <summary>
        /// Called by the Detach method for self-detachment; all inheriting classes should override this method to perform their
        ///             self-detach logic.
        /// </summary>
        protected override void OnDetach()
        {
        }

        /// <summary>
        /// Called when [tool changed event].
        /// </summary>
        /// <param name="e">The <see cref="ToolChangeEventArgs"/> instance containing the event data.</param>
        protected virtual void OnToolChangedEvent(ToolChangeEventArgs e)
        {
            // A local copy is taken so a handler unsubscribing during the call cannot cause a null
            // invocation.
            EventHandler<ToolChangeEventArgs> handler = this.ToolChangedEvent;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <returns>true tor false</returns>
        protected internal override bool Validate()
        {
            return this.ArmTransform != null && base.Validate();
        }

        #endregion
    }
}
