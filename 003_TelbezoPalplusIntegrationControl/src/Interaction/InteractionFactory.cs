/*
 * Scans a WPF 3D scene graph and groups its tagged objects into InteractionModel instances. Both
 * public entry points start a depth-first walk that visits each Visual3D, its Transform3D, a
 * ModelVisual3D's Content and children, Model3DGroup children and Transform3DGroup children, and
 * every node reached is passed to InspectDependencyObject. A node with a non-empty InteractionRoot
 * value opens a new model, and that model is current for the node and everything below it.
 * Controllable, named nodes are registered in whichever model is current. Models are returned in
 * the order their roots are met.
 */
namespace Telbezo.Palplus.Integration.Controls.Interaction
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Media3D;

    public static class InteractionFactory
    {
        /// <summary>
        /// Walks each top-level child of the viewport with no current model, so only nodes at or
        /// below an InteractionRoot are collected. An empty viewport yields an empty list.
        /// </summary>
        public static IEnumerable<InteractionModel> GetInteractionModels(Viewport3D viewport)
        {
            if (viewport == null)
            {
                throw new ArgumentNullException("viewport");
            }

            var interactionModels = new List<InteractionModel>();
            CollectInteractionObjects(viewport, interactionModels);
            return interactionModels;
        }

        /// <summary>
        /// Runs the same walk from a single visual. If that visual is itself an interaction root,
        /// its model also covers the visual's own transform and descendants.
        /// </summary>
        public static IEnumerable<InteractionModel> GetInteractionModels(Visual3D visual)
        {
            if (visual == null)
            {
                throw new ArgumentNullException("visual");
            }

            var interactionModels = new List<InteractionModel>();
            CollectInteractionObjects(visual, null, interactionModels);
            return interactionModels;
        }

        #region private functions

        private static void CollectInteractionObjects(Viewport3D viewport, List<InteractionModel> interactionModels)
        {
            foreach (var child in viewport.Children)
            {
                CollectInteractionObjects(child, null, interactionModels);
            }
        }

        /// <summary>
        /// The current model is passed by value. A new root found in a subtree changes the model
        /// only for that subtree, and siblings later in the parent's loop still see the parent's
        /// model.
        /// </summary>
        private static void CollectInteractionObjects(
            Visual3D visual,
            InteractionModel currentInteractionModel,
            List<InteractionModel> interactionModels)
        {
            if (visual == null)
            {
                return;
            }

            // Inspection must come first, because a root declared on this visual has to be current
            // before its own transform, content and children are visited.
            InspectDependencyObject(visual, ref currentInteractionModel, interactionModels);
            CollectInteractionObjects(visual.Transform, currentInteractionModel, interactionModels);

            var modelVisual3D = visual as ModelVisual3D;
            if (modelVisual3D != null)
            {
                CollectInteractionObjects(modelVisual3D.Content, currentInteractionModel, interactionModels);

                foreach (var child in modelVisual3D.Children)
                {
                    CollectInteractionObjects(child, currentInteractionModel, interactionModels);
                }
            }
        }

        private static void CollectInteractionObjects(
            Model3D model,
            InteractionModel currentInteractionModel,
            List<InteractionModel> interactionModels)
        {
            if (model == null)
            {
                return;
            }

            InspectDependencyObject(model, ref currentInteractionModel, interactionModels);
            CollectInteractionObjects(model.Transform, currentInteractionModel, interactionModels);

            var model3DGroup = model as Model3DGroup;
            if (model3DGroup != null)
            {
                foreach (var child in model3DGroup.Children)
                {
                    CollectInteractionObjects(child, currentInteractionModel, interactionModels);
                }
            }
        }

        private static void CollectInteractionObjects(
            Transform3D transform,
            InteractionModel currentInteractionModel,
            List<InteractionModel> interactionModels)
        {
            if (transform == null)
            {
                return;
            }

            InspectDependencyObject(transform, ref currentInteractionModel, interactionModels);

            var transform3DGroup = transform as Transform3DGroup;
            if (transform3DGroup != null)
            {
                foreach (var child in transform3DGroup.Children)
                {
                    CollectInteractionObjects(child, currentInteractionModel, interactionModels);
                }
            }
        }

        /// <summary>
        /// The ref parameter lets a newly found root replace the caller's current model for the
        /// rest of that caller's walk.
        /// </summary>
        private static void InspectDependencyObject(
            DependencyObject dependencyObject,
            ref InteractionModel currentInteractionModel,
            List<InteractionModel> interactionModels)
        {
            if (dependencyObject == null)
            {
                return;
            }

            var viewRootObjectString = dependencyObject.GetValue(ModelViewer.Extensions.InteractionRootProperty) as string;
            if (!string.IsNullOrEmpty(viewRootObjectString))
            {
                // A root on a node replaces any enclosing model. Nested roots therefore keep
                // separate objects, and the outer model never sees what lies under the inner one.
                currentInteractionModel = new InteractionModel(viewRootObjectString);
                interactionModels.Add(currentInteractionModel);
            }

            // A null value counts as false. The root check runs before this one, so a node that is
            // both a root and controllable registers in its own new model.
            var controllable =
                (bool)(dependencyObject.GetValue(ModelViewer.Extensions.ControllableProperty) ?? false);
            if (controllable)
            {
                var name = dependencyObject.GetValue(ModelViewer.Extensions.NameProperty) as string;
                // Controllable nodes outside any root, or without a name, are skipped silently. A
                // repeated name within one model makes RegisterInteractionObject throw
                // InvalidOperationException.
                if (currentInteractionModel != null && !string.IsNullOrEmpty(name))
                {
                    currentInteractionModel.RegisterInteractionObject(name, dependencyObject);
                }
            }
        }

        #endregion
    }
}
