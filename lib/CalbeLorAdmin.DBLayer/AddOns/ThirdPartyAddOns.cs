using System.Collections.Generic;
using CalbeLor.Admin.Common.DTO;

namespace CalbeLorAdmin.DBLayer
{
    public static partial class AddOns
    {
        /// <summary>The installed add-ons that are not the product's own components, in the order they were installed.</summary>
        public static List<AddOnInfo> GetThirdPartyAddOnInfos()
        {
            return ConfigDb.List("SELECT AddOnGuid, AddOnTitle, AddOnVersion, AddOnAuthor FROM tblAddOn WHERE AddOnIsCyraliaCoreComponent = 0 ORDER BY AddOnID",
                r => new AddOnInfo { Guid = r.GetString(0), Title = ConfigDb.Text(r, 1), Version = ConfigDb.Text(r, 2), Author = ConfigDb.Text(r, 3) });
        }
    }
}
