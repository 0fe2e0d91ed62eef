/*
 * Console command that signs a package with a certificate file. Validate checks that a certificate
 * and a password were given. Execute takes the package path from the first unnamed parameter,
 * checks that both files exist, and then hands them to PackageSigner. Every failure is logged and
 * then thrown to the caller.
 */
using System;
using System.IO;

using CalbeLorAdmin.Util.Console;
using CalbeLorAdmin.GeneratorAPI;

using System.Security;
using CalbeLorAdmin.AddOnPackager;


namespace CalbeLorAdmin.GeneratorAPI
{
    public sealed class SignPackageCommand : BaseConsoleCommand, IConsoleCommand 
    {

        private const string C_CERTIFICATE = "certificate";
        private const string C_PASSWORD = "password";

        #region IConsoleCommand Members

        public string Info
        {
            get
            {
                return txtRes.SignPackageInfo;
            }
        }

        public string Description
        {
            get
            {
                return txtRes.SignPackageDescription;
            }
        }

        public string Name
        {
            get
            {
                return "sign";
            }
        }

        public bool Validate(ConsoleParametersList parameters)
        {
            ConsoleParameter pcert = parameters.GetParameter(C_CERTIFICATE);
            if (pcert == null || string.IsNullOrEmpty(pcert.Value))
            {
                this.Log(LogMessageType.Error, "Please specify a certificate");
                return false;
            }
            ConsoleParameter ppwd = parameters.GetParameter(C_PASSWORD);
            if (ppwd == null || string.IsNullOrEmpty(ppwd.Value))
            {
                this.Log(LogMessageType.Error, "Please specify a password");
                return false;
            }
            return true;
        }

        public void Execute(ConsoleParametersList parameters)
        {
            string pkgFile = string.Empty;
            // Validate doesn't check the package path; with no unnamed parameter pkgFile stays
            // empty, which fails the existence check below.
            ConsoleParameter[] unnamed = parameters.GetParameters(String.Empty);
            if (unnamed != null && unnamed.Length > 0)
            {
                foreach (ConsoleParameter cpar in unnamed)
                {
                    pkgFile = cpar.Value;
                    break;
                }
            }

            string certFile = parameters.GetParameter(C_CERTIFICATE).Value;
            string certPass = parameters.GetParameter(C_PASSWORD).Value;

            SignPackageParameters signParams = new SignPackageParameters(pkgFile, certFile, certPass);
            // Both existence checks run before any signing, so a bad path stops the command before
            // the package is opened for writing.
            if (!File.Exists(signParams.PackageFile))
            {
                string message = "Package file " + signParams.PackageFile + " does not exist";
                this.Log(LogMessageType.Error, message);
                throw new Exception(message);
            }

            if (!File.Exists(signParams.Certificate))
            {
                string message = "Certificate " + signParams.Certificate + " does not exist";
                this.Log(LogMessageType.Error, message);
                throw new Exception(message);
            }

            // Signing errors are logged and rethrown to the caller, unlike the xml command, which
            // keeps its failures in the log.
            try
            {
                PackageSigner signer = new PackageSigner();
                signer.Sign(signParams.PackageFile, signParams.Certificate, signParams.Password);
            }
            catch (Exception e)
            {
                this.Log(LogMessageType.Error, e.Message);
                throw;
            }

            // Reached only when Sign returned without throwing.
            this.Log(LogMessageType.Success, "Sign Package file SUCCESSFUL");
        }

        #endregion
    }
}
