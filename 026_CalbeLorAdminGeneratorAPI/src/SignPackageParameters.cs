/*
 * Holds the package path, certificate and password used to sign a package.
 */
using System.Security;

namespace CalbeLorAdmin.GeneratorAPI
{
    public sealed class SignPackageParameters
    {
        public SignPackageParameters(string packageFile, string certificate, string plainTextPassword)
        {
            this.PackageFile = packageFile;
            this.Certificate = certificate;
            // The password is copied one character at a time into a SecureString. An empty string
            // gives an empty one, and a null string throws when it is enumerated.
            SecureString secString = new SecureString();
            foreach (char c in plainTextPassword)
                secString.AppendChar(c);
            this.Password = secString;
        }

        public string PackageFile { get; set;}
        public string Certificate { get; set;}
        public System.Security.SecureString Password { get; set; }
    }
}
