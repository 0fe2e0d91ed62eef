/*
 * Shows a tool as a part whose visual is the interaction model's root, moved through its
 * "LocalTransform" translate transform. The tool has no data or spatial updates of its own.
 * Attaching adds its visual to the parent's AttachVisual children and detaching removes it. Both
 * steps are skipped silently when the visual, the parent or the parent's attach visual is missing.
 */
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Integration.Controls.Interaction;
using Telbezo.Palplus.PalPlusApi;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    internal class Tool : Part
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        protected override void InitializeSpatial()
        {
            InteractionModel model = this.InteractionModel;
            MainVisual = model.GetInteractionObject(model.InteractionRoot) as ModelVisual3D;
            TransformObject = model.GetInteractionObject("LocalTransform") as TranslateTransform3D;
            // Starts with zero offset from the parent's attach point.
            this.Translation = new Vector3D(0, 0, 0);
        }


        protected override void UpdateData()
        {

        }

        protected override void UpdateSpatial()
        {

        }

        protected override void OnAttach()
        {
            if (MainVisual != null && Parent != null && Parent.AttachVisual != null)
            {
                Parent.AttachVisual.Children.Add(this.MainVisual);
                // Logs only after the visual has actually been added.
                logger.Debug("Attach Tool. Parent {0}. MainVisual {1}", Parent, MainVisual);
            }
        }

        protected override void OnDetach()
        {
            if (MainVisual != null && Parent != null && Parent.AttachVisual != null)
            {
                Parent.AttachVisual.Children.Remove(this.MainVisual);
                logger.Debug("Detach Tool. Parent {0}. MainVisual {1}", Parent, MainVisual);
            }
        }
    }
}
