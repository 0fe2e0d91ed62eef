/*
 * Wellplate and WellplateCustom differ from Tray only in the TrayKind they return. WellplateCustom
 * derives from Wellplate, so a Wellplate check also matches it. Layout still follows the slot's
 * TrayType.
 */
namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
   using Telbezo.Palplus.PalPlusObjects.Spezialized;

   public class Wellplate : Tray
   {
      public Wellplate(TrayHolder container, int slotIndex)
         : base(container, slotIndex)
      {
      }

      public override TrayKind TrayKind
      {
         get
         {
            return TrayKind.WellPlateRectangle;
         }
      }
   }

   public class WellplateCustom : Wellplate
   {
      public WellplateCustom(TrayHolder container, int slotIndex)
         : base(container, slotIndex)
      {
      }

      public override TrayKind TrayKind
      {
         get
         {
            return TrayKind.WellPlateCustom;
         }
      }
   }
}
