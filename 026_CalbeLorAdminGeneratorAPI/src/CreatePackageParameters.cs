/*
 * Holds the settings for building a package: the output file, the source file list, the component
 * identity, the flags and optional signing data. The constructor gives the text fields and the
 * source list non-null starting values and sets InternalPackage to true.
 */
using System.Collections.Generic;
using System.Security;

namespace CalbeLorAdmin.GeneratorAPI
{
    public sealed class CreatePackageParameters
    {
        /// <summary>
        /// ComponentGuid, ComponentName, ComponentVersion, Certificate and Password are not set
        /// here, so they start null. Every flag other than InternalPackage starts false.
        /// </summary>
        public CreatePackageParameters()
        {
            this.OutFile = string.Empty;
            this.SourceFiles = new List<string>();
            this.Description = string.Empty;
            this.Author = string.Empty;
            this.HomePage = string.Empty;
            this.InternalPackage = true;
        }

        public string OutFile { get; set;}
        public List<string> SourceFiles { get; set;}
        public string ComponentGuid { get; set; }
        public string ComponentName { get; set; }
        public string ComponentVersion { get; set; }
        public bool RemoveInvalidItems { get; set; }
        public bool RemoveInvalidTargets { get; set; }
        public bool NoAutoInstall { get; set; }
        public bool InternalPackage { get; set; }
        public bool SignPackage { get; set; }
        public string Certificate { get; set; }
        public System.Security.SecureString Password { get; set; }

        public string Description { get; set; }
        public string Author { get; set; }
        public string HomePage { get; set; }
        public bool VerboseWarnings { get; set; }
    }
}
