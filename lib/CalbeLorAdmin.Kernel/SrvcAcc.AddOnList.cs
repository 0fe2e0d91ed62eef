/*
 * Reads the installed add-ons through the data layer. It follows the service's convention of
 * returning false on success, and otherwise returning what Failed returns after it is handed the
 * message and exception.
 */
using System;
using System.Windows.Forms;
using CalbeLorAdmin.DBSchema.AddOns;

namespace CalbeLorAdmin.Kernel
{
    public static partial class SrvcAcc
    {
        /// <summary>The installed add-ons (not the core components), without their packages and manifests.</summary>
        public static bool AddOnGetList(IWin32Window owner, out AddOn addOns)
        {
            // Set before the try so the out parameter is assigned even when the call throws.
            addOns = null;
            try
            {
                addOns = DBLayer.AddOns.AddOnGetList(false, false, false);
                // False means success. addOns stays null on the failure path.
                return false;
            }
            catch (Exception ex)
            {
                return Failed(owner, "Reading the installed add-ons failed.", ex);
            }
        }
    }
}
