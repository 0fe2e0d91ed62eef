/*
 * Base for anything placed in the robot's 3D scene. It pairs an InteractionModel with a
 * TranslateTransform3D and a main visual, and links instances into a parent chain whose top Robot
 * reads as a Robot. Initialize stores the model and lets the subclass resolve its transform and
 * visual. Reload then refreshes the data, revalidates, and either repositions the object or parks
 * it far off on X. Translation converts between the model's axes and the WPF transform's axes.
 */
namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    using System;
    using System.Windows.Media.Media3D;

    using Telbezo.Palplus.Base.Exceptions;
    using Telbezo.Palplus.Integration.Controls.Interaction;

    using NLog;

    internal abstract class Spatial
    {
        #region fields

        private ModelVisual3D mainVisual;

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        #endregion

        #region ctor

        protected Spatial()
        {
        }

        #endregion

        #region properties
        /// <summary>
        /// Translation dereferences TransformObject, which subclasses set in InitializeSpatial, so
        /// Initialize must run before Reload or Translation is used.
        /// </summary>
        internal void Initialize(InteractionModel interactionModel)
        {
            if (interactionModel == null)
            {
                throw new ArgumentNullException("interactionModel");
            }

            this.InteractionModel = interactionModel;

            this.InitializeSpatial();
        }

        /// <summary>
        /// Model Y is the transform's OffsetZ, and model Z is minus OffsetY. The setter applies the
        /// inverse: setting (1, 2, 3) stores OffsetX 1, OffsetY −3 and OffsetZ 2, which reads back
        /// as (1, 2, 3).
        /// </summary>
        public Vector3D Translation
        {
            get
            {
                var transformObject = this.TransformObject;
                return new Vector3D(transformObject.OffsetX, transformObject.OffsetZ, -transformObject.OffsetY);
            }

            set
            {
                var transformObject = this.TransformObject;
                transformObject.OffsetX = value.X;
                transformObject.OffsetY = -value.Z;
                transformObject.OffsetZ = value.Y;
            }
        }

        #endregion properties

        /// <summary>
        /// Only PAL, timeout and WCF communication exceptions from UpdateData are caught and
        /// logged. Validation still runs afterwards on whatever data is present, and any other
        /// exception propagates.
        /// </summary>
        public void Reload()
        {
            try
            {
                this.UpdateData();
            }
            catch (PalException exception)
            {
                logger.ErrorException("Unable to update data.", exception);
            }
            catch (System.TimeoutException exception)
            {
                logger.ErrorException("Communication error while updating data.", exception);
            }
            catch (System.ServiceModel.CommunicationException exception)
            {
                logger.ErrorException("Communication error while updating data.", exception);
            }

            this.IsValid = this.Validate();

            if (this.IsValid)
            {
                this.UpdateSpatial();
            }
            else
            {
                // When the objects is not valid (no teach position or whatever) move the
                // object to a save location to prevent it from flickering crazily over
                // the window.
                this.Translation = new Vector3D(100, 0, 0);
            }
        }

        protected abstract void InitializeSpatial();
        protected abstract void UpdateData();
        protected abstract void UpdateSpatial();

        /// <summary>
        /// Null when the root of the parent chain is not a Robot.
        /// </summary>
        protected Robot Robot
        {
            get
            {
                return (this.Root as Robot);
            }
        }

        protected TranslateTransform3D TransformObject { get; set; }

        protected internal ModelVisual3D MainVisual
        {
            get
            {
                return this.mainVisual;
            }

            // The first visual assigned also becomes AttachVisual, unless one was set already, so
            // children attach under the main visual by default.
            set
            {
                this.mainVisual = value;
                if (this.AttachVisual == null)
                {
                    this.AttachVisual = value;
                }
            }
        }

        protected internal virtual ModelVisual3D AttachVisual { get; set; }

        protected Spatial Root
        {
            get
            {
                // Follows Parent links up to the top. An object without a parent is its own root.
                Spatial root = this;
                while (root.Parent != null)
                {
                    root = root.Parent;
                }

                return root;
            }
        }

        protected internal Spatial Parent { get; internal set; }

        public bool IsValid { get; protected set; }

        internal void Attach()
        {
            this.OnAttach();
        }

        protected abstract void OnAttach();

        internal void Detach()
        {
            this.OnDetach();
        }

        protected abstract void OnDetach();

        protected internal abstract bool Validate();

        protected internal InteractionModel InteractionModel { get; private set; }
    }
}
