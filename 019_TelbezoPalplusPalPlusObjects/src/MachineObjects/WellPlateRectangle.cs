/*
 * Typed model object for a machine object that implements the well plate and tray interfaces,
 * registered as a machine object type through its ModelObject attribute. It wraps the shared
 * MachineObjectData and exposes six named parameters. Each getter builds a new ParameterAccessor
 * tied to this instance and one parameter name, so every value lives in the wrapped data and
 * nothing is cached in this class.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
   {
   [ModelObject(ModelObjectType.MachineObject, name: "WellPlateRectangleDescription")]
   public class WellPlateRectangle : MachineObjectData, ICreatable, IWellPlate, ITray
      {
      #region ModelObject Implementation ==============================================================================
      internal WellPlateRectangle(MachineObjectData dataObject)
         : base(dataObject)
         {
         }
         
      /// <summary>
      /// Hides the base method so that the update copy comes back typed as WellPlateRectangle,
      /// converted through ToModelObject.
      /// </summary>
      public new WellPlateRectangle CreateUpdateObject()
         {
         return base.CreateUpdateObject().ToModelObject<WellPlateRectangle>();
         }
      
      private static ModelObjectAttribute Metadata
         {
         // Index 0 relies on the ModelObject attribute on this class, so TypeName returns
         // WellPlateRectangleDescription.
         get { return typeof (WellPlateRectangle).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
         }
      
      public static string TypeName
         {
         get { return Metadata.Name; }
         }
   #endregion 
      #region ModelObject properties
      public ParameterAccessor<Double> MaxVolume
         {
         get { return new ParameterAccessor<Double>(this, "MaxVolume"); }
         }
      public ParameterAccessor<MachineObjectReference> WellPlateType
         {
         get { return new ParameterAccessor<MachineObjectReference>(this, "WellPlateType"); }
         }
      public ParameterAccessor<Boolean> CanWipeOff
         {
         get { return new ParameterAccessor<Boolean>(this, "CanWipeOff"); }
         }
      public ParameterAccessor<Vector> WipeOffOffset
         {
         get { return new ParameterAccessor<Vector>(this, "WipeOffOffset"); }
         }
      public ParameterAccessor<Int32> MaxIndex
         {
         get { return new ParameterAccessor<Int32>(this, "MaxIndex"); }
         }
      public ParameterAccessor<Boolean> HasFoil
         {
         get { return new ParameterAccessor<Boolean>(this, "HasFoil"); }
         }
      #endregion 
      }
   }
