// Stand-in for the host's identity-provider client (Sage.Common.IdentityProvider): the users an identity
// provider knows, as the admin console links them to the site's users, and the error a refused sign-in gives. The
// provider itself can't be reached here: its directory is the file the appSetting IdentityProviderUsers names.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;

namespace Sage.Common.IdentityProvider
{
    /// <summary>A user imported from the identity provider.</summary>
    public class ImportedUser
    {
        /// <summary>The user's identity at the provider (what links the user to a site user).</summary>
        public string Identity { get; set; }

        /// <summary>The user's name at the provider.</summary>
        public string UserName { get; set; }
    }

    /// <summary>The provider's directory: the users the site may import.</summary>
    public static class IdentityDirectory
    {
        /// <summary>
        /// The users of the file the appSetting IdentityProviderUsers names (relative to the program's folder), one a
        /// line: identity;user name. No file named: none.
        /// </summary>
        public static List<ImportedUser> GetUsers()
        {
            string file = ConfigurationManager.AppSettings["IdentityProviderUsers"];
            if (string.IsNullOrEmpty(file))
                return new List<ImportedUser>();
            return File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file)).Select(l => l.Split(';')).Where(p => p.Length == 2 && p[0].Trim().Length > 0)
                .Select(p => new ImportedUser { Identity = p[0].Trim(), UserName = p[1].Trim() }).ToList();
        }
    }

    /// <summary>The identity provider refused the user name or password.</summary>
    [Serializable]
    public class AuthenticationException : Exception
    {
        public AuthenticationException()
        {
        }

        public AuthenticationException(string message)
            : base(message)
        {
        }
    }
}
