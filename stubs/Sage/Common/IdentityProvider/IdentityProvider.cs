// Stand-in for the host's identity-provider client (Sage.Common.IdentityProvider): the users an identity
// provider knows, as the admin console links them to the site's users, and the error a refused sign-in gives.
using System;

namespace Sage.Common.IdentityProvider
{
    /// <summary>A user imported from the identity provider.</summary>
    public class ImportedUser
    {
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
