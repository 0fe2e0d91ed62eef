/*
 * Module is a Part whose 3D position follows machine data. UpdateData fetches the machine object,
 * and UpdateSpatial sets the X translation to its first teach point plus a per-type correction
 * offset. OnAttach and OnDetach add or remove MainVisual from the parent's AttachVisual.
 * InitializeSpatial fetches "LocalTransform" and the root visual from the InteractionModel. A
 * missing key throws, and a wrong type gives null, which Validate rejects through Part.Validate.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.PalPlusApi;
using Telbezo.Palplus.PalPlusObjects.MachineObjects;
using Telbezo.Palplus.PalPlusObjects.Spezialized;
using NLog;

namespace Telbezo.Palplus.Integration.Controls.StatusMonitor.RobotModel {
  /// <summary>
  /// A 3D model part for one module.
  /// </summary>
  internal class Module : Part {
    /// <summary>
    /// The <see cref="Logger"/> instance.
    /// </summary>
    private static readonly NLog.Logger logger = NLog.LogManager.GetLogger(typeof(Module).FullName);

    /// <summary>
    /// Contains per module specific teach offsets.
    /// </summary>
    protected static readonly Dictionary<string, double> correctionOffsets;

    /// <summary>
    /// Initializes the <see cref="Module"/> 3D part.
    /// </summary>
    protected override void InitializeSpatial() {
      // The 'as' cast yields null if the object named "LocalTransform" is not a
      // TranslateTransform3D.
      TransformObject = InteractionModel.GetInteractionObject("LocalTransform") as TranslateTransform3D;
      MainVisual = InteractionModel.GetInteractionObject(InteractionModel.InteractionRoot) as ModelVisual3D;
    }

    /// <summary>
    /// Gets the teach position of this module.
    /// </summary>
    /// <value>The teach position.</value>
    protected Vector TeachPosition {
      get {
        IMachineObjectData agitator = MachineObject;
        // Only the first teach point is used; Validate requires at least one.
        Vector result = agitator.TeachPoints.FirstOrDefault();
        if (correctionOffsets.ContainsKey(agitator.DescriptionName)) {
          // Example: a teach X of 0.5 for a description name matching Agitator.TypeName gives 0.5
          // + (-0.021) = 0.479.
          result = new Vector(result.X + correctionOffsets[agitator.DescriptionName], result.Y, result.Z);
        } else {
          // Without a table entry the uncorrected teach X is used; only a warning is logged.
          logger.Warn("No correction offset found for module: {0}", MachineObject);
        }
        return result;
      }
    }

    /// <summary>
    /// Runs once before the first use of Module, and the table is shared by all subclasses.
    /// Dictionary.Add throws on a repeated type name, so each name may appear only once.
    /// </summary>
    static Module() {
      correctionOffsets = new Dictionary<string, double>();
      correctionOffsets.Add(Agitator.TypeName, -0.021);
      correctionOffsets.Add(LargeVolumeSolventStation.TypeName, -0.0145);
      correctionOffsets.Add(LargeVolumeWashStation.TypeName, -0.0145);
      correctionOffsets.Add(MheModule.TypeName, -0.0145);
      correctionOffsets.Add(BarcodeReader.TypeName, -0.0145);
      correctionOffsets.Add(TrayHolderRectangle.TypeName, -0.06);
      correctionOffsets.Add(TrayPlateRectangle.TypeName, -0.06);
      correctionOffsets.Add(Injector.TypeName, -0.005);
      correctionOffsets.Add(StandardWashStation.TypeName, -0.0145);
      correctionOffsets.Add(TrayCoolerRectangle.TypeName, -0.0655);
      correctionOffsets.Add(VortexMixer.TypeName, -0.055);
      correctionOffsets.Add(ParkStation.TypeName, -0.0261);
      correctionOffsets.Add(ChangeStation.TypeName, -0.0035);
      correctionOffsets.Add(PeltierStack2DW.TypeName, -0.0619);
      correctionOffsets.Add(PeltierStack2DW2T.TypeName, -0.0619);
      correctionOffsets.Add(PeltierStack6DW2T.TypeName, -0.0619);
      correctionOffsets.Add(FiberConditioningStation.TypeName, -0.0145);
      correctionOffsets.Add(ValveDrive.TypeName, -0.0115);
      correctionOffsets.Add(FastWashStation.TypeName, -0.0115);
    }

    protected override void OnAttach() {
      Spatial parent = Parent;
      var ModelVisual = MainVisual;
      // Attaching is silently skipped when the parent, its attach point or the visual is missing.
      if (parent != null && parent.AttachVisual != null && ModelVisual != null) {
        parent.AttachVisual.Children.Add(ModelVisual);
      }
    }

    protected override void OnDetach() {
      Spatial parent = Parent;
      var ModelVisual = MainVisual;
      if (parent != null && parent.AttachVisual != null && ModelVisual != null) {
        parent.AttachVisual.Children.Remove(ModelVisual);
      }
    }

    protected IMachineObjectData MachineObject {
      get;
      set;
    }

    protected override void UpdateData() {
      MachineObject = Robot.GetMachineObject(MachineObjectReference, ParameterFragment.AllValues);
    }

    protected override void UpdateSpatial() {
      var teachPosition = TeachPosition;
      // Vector3D is a struct, so the modified copy must be written back through the setter; Y and
      // Z keep their previous values.
      Vector3D translation = Translation;
      translation.X = teachPosition.X;
      Translation = translation;
    }

    /// <summary>
    /// Validates this instance.
    /// </summary>
    /// <returns><c>true</c> if this instance is valid; otherwise <c>false</c>.</returns>
    protected internal override bool Validate() {
      // The null check comes first so TeachPoints is never read on a null object, and the count
      // check guarantees TeachPosition has a point.
      return MachineObject != null && MachineObject.TeachPoints.Count() > 0 && MachineObject.ObjectState != DataObjectState.Faulted && base.Validate();
    }
  }
}
