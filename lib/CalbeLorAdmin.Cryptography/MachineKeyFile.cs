using System;
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;

namespace CalbeLorAdmin.Cryptography
{
    /// <summary>
    /// The machine's RSA key store, which the admin web service reads the site's keys from.
    /// </summary>
    public static class MachineKeyFile
    {
        /// <summary>
        /// Lets the admin web service at <paramref name="serviceUri"/> read the machine's RSA key files: each key file
        /// gets a rule granting read access to everyone. Returns the files that already had such a rule, one entry
        /// a line; nothing where no service address is set or the machine has no key store (under Mono the store is
        /// .mono/keypairs in the common application data, and files carry no access rules).
        /// </summary>
        public static List<string> SetPermissions(string serviceUri)
        {
            List<string> preExisting = new List<string>();
            if (string.IsNullOrEmpty(serviceUri))
                return preExisting;
            string store = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                Environment.OSVersion.Platform == PlatformID.Unix ? Path.Combine(".mono", "keypairs") : @"Microsoft\Crypto\RSA\MachineKeys");
            if (!Directory.Exists(store) || Environment.OSVersion.Platform == PlatformID.Unix)
                return preExisting;
            System.Security.Principal.SecurityIdentifier everyone = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null);
            foreach (string file in Directory.GetFiles(store))
            {
                FileSecurity security = File.GetAccessControl(file);
                FileSystemAccessRule rule = new FileSystemAccessRule(everyone, FileSystemRights.Read, AccessControlType.Allow);
                bool modified;
                if (!security.ModifyAccessRule(AccessControlModification.Add, rule, out modified) || !modified)
                {
                    preExisting.Add("Already readable: " + file);
                    continue;
                }
                File.SetAccessControl(file, security);
            }
            return preExisting;
        }
    }
}
