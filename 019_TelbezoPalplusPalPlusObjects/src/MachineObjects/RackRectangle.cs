/*
 * Typed model object for a machine object that implements the rack and tray interfaces, registered
 * as a machine object type through its ModelObject attribute. It wraps the shared
 * MachineObjectData. Each property getter returns a new ParameterAccessor bound to this instance
 * and a fixed parameter name, so reads and writes go to the wrapped data rather than to fields
 * here.
 */
using System;
using Telbezo.Palplus.Base;
using Telbezo.Palplus.Base.Mathematics;
using Telbezo.Palplus.Base.ParameterFramework;
using Telbezo.Palplus.Base.Units;
using Telbezo.Palplus.PalPlusApi;

namespace Telbezo.Palplus.PalPlusObjects.MachineObjects
   {
   [ModelObject(ModelObjectType.MachineObject, name: "RackRectangleDescription")]
   public class RackRectangle : MachineObjectData, ICreatable, IRack, ITray
      {
      #region ModelObject Implementation ==============================================================================
      internal RackRectangle(MachineObjectData dataObject)
         : base(dataObject)
         {
         }
         
      /// <summary>
      /// Hides the base method so that callers get the update copy back as a RackRectangle,
      /// converted through ToModelObject.
      /// </summary>
      public new RackRectangle CreateUpdateObject()
         {
         return base.CreateUpdateObject().ToModelObject<RackRectangle>();
         }

      private static ModelObjectAttribute Metadata
         {
         // Index 0 relies on the ModelObject attribute being present, which it is on this class,
         // so TypeName returns RackRectangleDescription.
         get { return typeof (RackRectangle).GetCustomAttributes(typeof (ModelObjectAttribute), false)[0] as ModelObjectAttribute; }
         }

      public static string TypeName
         {
         get { return Metadata.Name; }
         }
   #endregion

      #region ModelObject properties ==============================================================================
      public ParameterAccessor<MachineObjectReference> RackType
         {
         get { return new ParameterAccessor<MachineObjectReference>(this, "RackType"); }
         }
      public ParameterAccessor<MachineObjectReference> VialType
         {
         get { return new ParameterAccessor<MachineObjectReference>(this, "VialType"); }
         }
      public ParameterAccessor<Int32> CapType
         {
         get { return new ParameterAccessor<Int32>(this, "CapType"); }
         }
      public ParameterAccessor<Int32> MaxIndex
         {
         get { return new ParameterAccessor<Int32>(this, "MaxIndex"); }
         }
      #endregion 
      }
   }
