/*
 * Opens a package file read-only and, during construction, checks it for a digital signature. It
 * records whether a signature is present, the signer certificate's details, and whether the
 * signature and the certificate both verify. IsSignatureValid becomes true only when a signature
 * was found and verification added nothing to SignatureErrors. Verification runs in a separate
 * non-inlined method, so a runtime that cannot load the signature types fails inside a call that
 * ReadSignature can catch. Disposing closes the package.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;

namespace CalbeLorAdmin.SDBX
{
    /// <summary>
    /// The digital signature state of a package file (signed by the generator's sign command).
    /// </summary>
    public sealed class SDBXFile : IDisposable
    {
        /// <summary>Where PackageDigitalSignatureManager keeps its signature origin part.</summary>
        private const string SignatureOriginPath = "/package/services/digital-signature/origin.psdor";

        private Package _package;
        /// <summary>
        /// Collects each failed check as text; an empty list after verification means every check
        /// passed.
        /// </summary>
        private readonly List<string> _signatureErrors = new List<string>();

        private SDBXFile(Package package)
        {
            _package = package;
            ReadSignature();
        }

        public static SDBXFile Open(string path)
        {
            return new SDBXFile(Package.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read));
        }

        public bool IsSigned { get; private set; }

        public bool IsSignatureValid { get; private set; }

        public IEnumerable<string> SignatureErrors
        {
            get { return _signatureErrors; }
        }

        public string SubjectName { get; private set; }

        public string IssuerName { get; private set; }

        public DateTime ValidFrom { get; private set; }

        public DateTime ValidTo { get; private set; }

        public string SignatureSerialNumber { get; private set; }

        private void ReadSignature()
        {
            // A package counts as signed when the origin part exists and has at least one
            // relationship. PartExists is checked first because GetPart throws on a missing part.
            IsSigned = _package.PartExists(new Uri(SignatureOriginPath, UriKind.Relative))
                && _package.GetPart(new Uri(SignatureOriginPath, UriKind.Relative)).GetRelationships().Any();
            // An unsigned package keeps IsSignatureValid false and the certificate properties at
            // their defaults.
            if (!IsSigned)
                return;
            try
            {
                VerifySignature();
            }
            catch (Exception ex) when (ex is TypeLoadException || ex is MissingMethodException || ex is NotImplementedException)
            {
                // The runtime has no signature verifier: the signature can't be proven, so it counts as not valid.
                IsSignatureValid = false;
                _signatureErrors.Add("The signature can't be verified on this system: " + ex.Message);
            }
        }

        /// <summary>
        /// NoInlining keeps this body a separate method, so types it cannot load fail when it is
        /// called inside ReadSignature's try, not when ReadSignature itself is compiled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void VerifySignature()
        {
            PackageDigitalSignatureManager manager = new PackageDigitalSignatureManager(_package);
            PackageDigitalSignature signature = manager.Signatures.FirstOrDefault();
            // An origin part with relationships but no signature the manager recognises is treated
            // as unsigned.
            if (signature == null)
            {
                IsSigned = false;
                return;
            }
            // Certificate details are copied out before verifying, so they are available even when
            // verification fails.
            X509Certificate2 certificate = new X509Certificate2(signature.Signer);
            SubjectName = certificate.Subject;
            IssuerName = certificate.Issuer;
            ValidFrom = certificate.NotBefore;
            ValidTo = certificate.NotAfter;
            SignatureSerialNumber = certificate.SerialNumber;

            // Passing false verifies every signature instead of stopping at the first failure. A
            // failure is recorded under its enum name.
            VerifyResult result = manager.VerifySignatures(false);
            if (result != VerifyResult.Success)
                _signatureErrors.Add("Signature: " + result);
            // The certificate chain is checked separately, so an expired or untrusted certificate
            // adds an error even when the signature matches the content.
            X509ChainStatusFlags status = PackageDigitalSignatureManager.VerifyCertificate(certificate);
            if (status != X509ChainStatusFlags.NoError)
                _signatureErrors.Add("Certificate: " + status);
            // Valid only when both checks added nothing; for example, a good signature on an
            // expired certificate is not valid.
            IsSignatureValid = _signatureErrors.Count == 0;
        }

        public void Dispose()
        {
            if (_package != null)
                _package.Close();
            // Nulling the field makes repeated Dispose calls a no-op.
            _package = null;
        }
    }
}
