using System;
using System.Collections.Generic;

using System.IO.Packaging;
using System.Security.Cryptography.X509Certificates;
using System.Security;

namespace CalbeLorAdmin.GeneratorAPI
{
    class PackageSigner
    {
        /// <summary>
        /// The local machine's personal store is searched before the current user's; whichever
        /// holds the thumbprint first is used.
        /// </summary>
        public void Sign(string packageFileName, string thumbprint)
        {
            X509Certificate2 certificate = FindCertificate(thumbprint, StoreName.My, StoreLocation.LocalMachine);
            if (certificate == null)
                certificate = FindCertificate(thumbprint, StoreName.My, StoreLocation.CurrentUser);
            if (certificate == null)
                throw new Exception("No certificate with thumbprint " + thumbprint + " is installed");

            Sign(packageFileName, certificate);
        }

        public void Sign(string packageFileName, string pathToCertificate, SecureString certPassword)
        {
            X509Certificate2 cert = new X509Certificate2(pathToCertificate, certPassword);
            Sign(packageFileName, cert);
        }

        /// <summary>
        /// Re-signing replaces every existing signature, and the new signature covers every part,
        /// the signature origin, its relationships and the root relationships.
        /// </summary>
        private void Sign(string packageFileName, X509Certificate2 certificate)
        {
            // Open the package.
            using (Package package = Package.Open(
              packageFileName, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite))
            {
                // Create a package signature manager for the package.
                PackageDigitalSignatureManager signatureManager =
                  new PackageDigitalSignatureManager(package);

                // Configure the manager to include a package certificate in the digital signature.
                signatureManager.CertificateOption =
                  CertificateEmbeddingOption.InSignaturePart;

                // Inform the manager to remove all existing signatures prior to
                // calling the sign method, regardless of whether new signature requests exist.
                signatureManager.RemoveAllSignatures();

                // create the list of Uris to be signed
                List<Uri> uriToBeSigned = new List<Uri>();
                // Collected before the origin part is added, so the origin is listed once,
                // explicitly, below.
                foreach (PackagePart packagePart in package.GetParts())
                {
                    // sign all the parts of the package
                    uriToBeSigned.Add(packagePart.Uri);
                }

                // Include the package relationship part in the signature
                uriToBeSigned.Add(
                  PackUriHelper.GetRelationshipPartUri(signatureManager.SignatureOrigin));

                // Include the package signature origin part in the signature
                uriToBeSigned.Add(signatureManager.SignatureOrigin);
                // Include root relationships in the signature
                uriToBeSigned.Add(PackUriHelper.GetRelationshipPartUri(
                    new Uri("/", UriKind.RelativeOrAbsolute)));

                // Sign the package using the certificate.
                signatureManager.Sign(uriToBeSigned, certificate);
            }
        }

        private X509Certificate2 FindCertificate(string thumbprint, 
            StoreName name, StoreLocation location)
        {
            X509Store store = new X509Store(name, location);
            store.Open(OpenFlags.ReadOnly);

            // Only certificates that pass chain validation are returned, so an installed but
            // untrusted certificate is treated as missing.
            X509Certificate2Collection certs = store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, true);
            store.Close();
            if (certs.Count > 0)
            {
                return certs[0];
            }
            return null;
        }
    }
}
