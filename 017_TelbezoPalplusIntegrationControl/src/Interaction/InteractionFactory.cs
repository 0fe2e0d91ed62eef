/*
 * Walks a WPF 3D scene depth-first and groups named, controllable objects under the nearest
 * enclosing object that carries a non-empty interaction root value. For each node it inspects the
 * object itself, then its Transform, then Model3D content, then child visuals or group children.
 * InspectDependencyObject receives the current model by ref, so a root found on a node becomes the
 * model for that node's own transform, content and children, while siblings keep the model their
 * parent passed in. Each root yields one InteractionModel, which maps names to objects and throws
 * on duplicate or unknown names.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media.Media3D;

namespace Telbezo.Palplus.Integration.Controls.Interaction {
  public static class InteractionFactory {

    public static IEnumerable<InteractionModel> GetInteractionModels(Viewport3D viewport) {
      if (viewport == null) {
        throw new ArgumentNullException("viewport");
      }
      var result = new List<InteractionModel>();
      // Top-level viewport children start with no current model, so controllable objects above the
      // first root are not collected.
      CollectInteractionObjects(viewport, result);
      return result;
    }

    public static IEnumerable<InteractionModel> GetInteractionModels(Visual3D visual) {
      if (visual == null) {
        throw new ArgumentNullException("visual");
      }
      var interactionModels = new List<InteractionModel>();
      // Starting with null means a visual that is not itself a root, or inside one, contributes
      // nothing.
      CollectInteractionObjects(visual, null, interactionModels);
      return interactionModels;
    }

    private static void CollectInteractionObjects(Viewport3D viewport, List<InteractionModel> interactionModels) {
      foreach (Visual3D child in viewport.Children) {
        CollectInteractionObjects(child, null, interactionModels);
      }
    }

    private static void CollectInteractionObjects(Visual3D visual, InteractionModel currentInteractionModel, List<InteractionModel> interactionModels) {
      if (visual == null) {
        return;
      }
      // Runs first so that a root declared on this visual already applies to its transform,
      // content and children below.
      InspectDependencyObject(visual, ref currentInteractionModel, interactionModels);
      CollectInteractionObjects(visual.Transform, currentInteractionModel, interactionModels);
      var modelVisual = visual as ModelVisual3D;
      if (modelVisual != null) {
        CollectInteractionObjects(modelVisual.Content, currentInteractionModel, interactionModels);
        foreach (Visual3D child in modelVisual.Children) {
          CollectInteractionObjects(child, currentInteractionModel, interactionModels);
        }
      }
    }

    private static void CollectInteractionObjects(Model3D model, InteractionModel currentInteractionModel, List<InteractionModel> interactionModels) {
      if (model == null) {
        return;
      }
      InspectDependencyObject(model, ref currentInteractionModel, interactionModels);
      CollectInteractionObjects(model.Transform, currentInteractionModel, interactionModels);
      var modelGroup = model as Model3DGroup;
      if (modelGroup != null) {
        foreach (Model3D child in modelGroup.Children) {
          CollectInteractionObjects(child, currentInteractionModel, interactionModels);
        }
      }
    }

    private static void CollectInteractionObjects(Transform3D transform, InteractionModel currentInteractionModel, List<InteractionModel> interactionModels) {
      if (transform == null) {
        return;
      }
      InspectDependencyObject(transform, ref currentInteractionModel, interactionModels);
      var transform3DGroup = transform as Transform3DGroup;
      if (transform3DGroup != null) {
        foreach (Transform3D child in transform3DGroup.Children) {
          CollectInteractionObjects(child, currentInteractionModel, interactionModels);
        }
      }
    }

    private static void InspectDependencyObject(System.Windows.DependencyObject dependencyObject, ref InteractionModel currentInteractionModel, List<InteractionModel> interactionModels) {
      if (dependencyObject == null) {
        return;
      }
      string interactionRoot = dependencyObject.GetValue(ModelViewer.Extensions.InteractionRootProperty) as string;
      if (!string.IsNullOrEmpty(interactionRoot)) {
        // A nested root replaces the outer model for its subtree only; the outer model stays in
        // the result list and gets no objects from inside the nested tree.
        currentInteractionModel = new InteractionModel(interactionRoot);
        interactionModels.Add(currentInteractionModel);
      }
      object isControllableObj = dependencyObject.GetValue(ModelViewer.Extensions.ControllableProperty);
      // A null value counts as not controllable; any non-bool value would make this cast throw
      // InvalidCastException.
      bool isControllable = isControllableObj != null ? (bool)isControllableObj : false;
      if (isControllable) {
        string name = dependencyObject.GetValue(ModelViewer.Extensions.NameProperty) as string;
        // The root object itself can be registered here, because currentInteractionModel was just
        // replaced above when this object is a root.
        if (currentInteractionModel != null && !string.IsNullOrEmpty(name)) {
          currentInteractionModel.RegisterInteractionObject(name, dependencyObject);
        }
      }
    }

  }
  public class InteractionModel {
    private readonly string interactionRoot;
    /// <summary>
    /// Keys use default string comparison, so names are case-sensitive.
    /// </summary>
    private readonly Dictionary<string, object> interactionObjects = new Dictionary<string, object>();

    public InteractionModel(string interactionRoot) {
      if (string.IsNullOrEmpty(interactionRoot)) {
        throw new ArgumentException("interactionRoot is invalid");
      }
      this.interactionRoot = interactionRoot;
    }

    public string InteractionRoot {
      get {
        return interactionRoot;
      }
    }

    /// <summary>
    /// A second object with the same name under one root throws, and the exception propagates out
    /// of GetInteractionModels, so no models are returned.
    /// </summary>
    internal void RegisterInteractionObject(string key, object interactionObject) {
      if (!interactionObjects.ContainsKey(key)) {
        interactionObjects.Add(key, interactionObject);
      }
      else {
        throw new InvalidOperationException(string.Format("The key {0} is used more than once in tree with root '{1}'.", key, InteractionRoot));
      }
    }

    /// <summary>
    /// Missing keys throw instead of returning null, so callers need no null check for presence,
    /// only for type.
    /// </summary>
    public object GetInteractionObject(string key) {
      object result;
      if (!interactionObjects.TryGetValue(key, out result)) {
        throw new InvalidOperationException(string.Format("No object found for the key '{0}' in tree with root '{1}'.", key, InteractionRoot));
      }
      return result;
    }
  }
}
