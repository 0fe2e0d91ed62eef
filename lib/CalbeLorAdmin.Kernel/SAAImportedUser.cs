using System;

namespace CalbeLorAdmin.Kernel
{
    /// <summary>
    /// An identity-provider user the console hands the admin service to store: linked to the site user UserID, or
    /// a new site user where UserID is 0.
    /// </summary>
    [Serializable]
    public class SAAImportedUser
    {
        public int UserID { get; set; }

        /// <summary>The user's name at the identity provider.</summary>
        public string IdentityUserName { get; set; }

        /// <summary>The user's identity at the identity provider.</summary>
        public string Identity { get; set; }
    }
}
