/*
 * Represents one drawer of a stack as a movable 3D part, with its visual and transform looked up
 * by the 1-based index the owning StackModule assigns. The drawer does no data or spatial updates
 * of its own; it moves only when DrawTo is called.
 */
using System;
using System.Windows.Media.Media3D;
using Telbezo.Palplus.Base;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    internal class StackDrawer: Part
    {
        private readonly StackModule stack;

        private readonly int drawerIndex;

        /// <summary>
        /// The stack is required. drawerIndex picks which "Drawer&lt;n&gt;" objects this part binds
        /// to.
        /// </summary>
        internal StackDrawer(StackModule stack, int drawerIndex)
        {
            if (stack == null)
            {
                throw new ArgumentNullException("stack");
            }
            this.stack = stack;
            this.drawerIndex = drawerIndex;
        }

        /// <summary>
        /// Clamps steps to 0..2 and slides the drawer 0.09 per step along Y. For example, 5 becomes
        /// 2 and gives Y 0.18, and -1 becomes 0 and gives Y 0.
        /// </summary>
        public void DrawTo(int steps)
        {
            if(steps > 2)
            {
                steps = 2;
            }
            if(steps < 0)
            {
                steps = 0;
            }

            double distance = 0.09 * steps;
            this.Translation = new Vector3D(0, distance, 0);
        }

        protected override void InitializeSpatial()
        {
            // Each drawer binds the "Drawer<n>" objects of the stack's interaction model, n being
            // its 1-based drawerIndex.
            TransformObject =
                InteractionModel.GetInteractionObject("Drawer" + this.drawerIndex + "Transform") as TranslateTransform3D;

            MainVisual =
                this.InteractionModel.GetInteractionObject("Drawer" + this.drawerIndex) as ModelVisual3D;
        }

        /// <summary>
        /// Left empty because the position comes only from StackModule calling DrawTo.
        /// </summary>
        protected override void UpdateData()
        {
        }

        protected override void UpdateSpatial()
        {
        }

        protected override void OnAttach()
        {
        }

        protected override void OnDetach()
        {
        }
    }
}
