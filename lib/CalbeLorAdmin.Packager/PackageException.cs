using System;

namespace CalbeLorAdmin.Packager
{
    /// <summary>A package file that can't be read as an add-on package.</summary>
    public class PackageException : Exception
    {
        public PackageException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
