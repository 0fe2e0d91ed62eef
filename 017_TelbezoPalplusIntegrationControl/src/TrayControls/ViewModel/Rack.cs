/*
 * Rack and RackCustom add nothing to Tray except the TrayKind they report. Slot lookup and
 * position layout come from the base class, which takes the layout from the slot's TrayType.
 */
namespace Telbezo.Palplus.Integration.Controls.TrayControls.ViewModel
{
   using Telbezo.Palplus.PalPlusObjects.Spezialized;

   public class Rack : Tray
   {
      public Rack(TrayHolder container, int slotIndex)
         : base(container, slotIndex)
      {
      }

      public override TrayKind TrayKind
      {
         get
         {
            return TrayKind.RackRectangle;
         }
      }
   }

   public class RackCustom : Rack
   {
      public RackCustom(TrayHolder container, int slotIndex)
         : base(container, slotIndex)
      {
      }

      public override TrayKind TrayKind
      {
         get
         {
            return TrayKind.RackCustom;
         }
      }
   }
}
