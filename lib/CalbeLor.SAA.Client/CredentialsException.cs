using System;

namespace CalbeLor.SAA.Client
{
    /// <summary>The service refused the user's credentials.</summary>
    [Serializable]
    public class CredentialsException : Exception
    {
        public CredentialsException(string message)
            : base(message)
        {
        }
    }
}
