/*
 * Wraps an add-on held in bytes and reads its files out, each through GetFileStream by path and
 * FileType name.
 */
using System.IO;

namespace CalbeLorAdmin.AddOnPackager
{
    public sealed partial class AddOnFile
    {
        /// <summary>Opens an add-on held in memory.</summary>
        public AddOnFile(byte[] addOn)
            : this(new MemoryStream(addOn))
        {
        }

        /// <summary>The bytes of a file of the add-on.</summary>
        public byte[] GetFile(string path, string type)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                CopyFileToStream(path, type, ms);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Writes from the destination's current position and leaves it open; the part's stream is
        /// closed when copying ends.
        /// </summary>
        public void CopyFileToStream(string path, string type, Stream destination)
        {
            using (Stream s = GetFileStream(path, type))
                s.CopyTo(destination);
        }
    }
}
