/*
 * Shows a tray as a part whose visual is the interaction model's root, offset by its
 * "LocalTransform" translate transform. A tray has no data or spatial updates. Attaching puts its
 * visual under the parent's AttachVisual, and detaching takes it out.
 */
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel
{
    internal class Tray : Part
    {
        protected override void InitializeSpatial()
        {
            TransformObject = InteractionModel.GetInteractionObject("LocalTransform") as TranslateTransform3D;
            MainVisual = InteractionModel.GetInteractionObject(InteractionModel.InteractionRoot) as ModelVisual3D;
        }

        protected override void UpdateSpatial()
        {
        }

        protected override void UpdateData()
        {
        }

        protected override void OnAttach()
        {
            // The parent and visual are read into locals once, so the null check and the add use
            // the same objects.
            Spatial parent = this.Parent; 
            ModelVisual3D mainVisual = this.MainVisual;
            
            if (parent != null && parent.AttachVisual != null && mainVisual != null)
            {
                parent.AttachVisual.Children.Add(mainVisual);
            }
        }

        protected override void OnDetach()
        {
            Spatial parent = this.Parent;
            ModelVisual3D mainVisual = this.MainVisual;

            // Detaching does nothing when any of the three objects is null, which mirrors
            // OnAttach.
            if (parent != null && parent.AttachVisual != null && mainVisual != null)
            {
                parent.AttachVisual.Children.Remove(mainVisual);
            }
        }
    }
}
