/*
 * Computes MD5 digests, either of two GUIDs joined byte by byte or of a UTF-8 string. The two-GUID
 * digest comes from CalculateMD5Hash(Guid, Guid) and is returned as raw bytes, as a Guid or as
 * uppercase hex by the wrappers.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Telbezo.Palplus.Base.Cryptography
{
    public class MD5Helper
    {
        public static byte[] CalculateMD5Hash(Guid guid1, Guid guid2)
        {
            var md5 = MD5.Create();

            var ms = new MemoryStream(100);
            var guid1Bytes = guid1.ToByteArray();
            // Order matters: guid1's 16 bytes come first and guid2's follow, so swapping the
            // arguments gives a different hash.
            ms.Write(guid1Bytes, 0, guid1Bytes.Length);
            var guid2Bytes = guid2.ToByteArray();
            ms.Write(guid2Bytes, 0, guid2Bytes.Length);

            var bytes = ms.ToArray();
            var md5Hash = md5.ComputeHash(bytes);

            return md5Hash;
        }

        public static Guid CalculateMD5HashAsGuid(Guid guid1, Guid guid2)
        {
            var md5Hash = CalculateMD5Hash(guid1, guid2);
            // MD5 yields exactly 16 bytes, which is the length the Guid byte-array constructor
            // requires.
            return new Guid(md5Hash);
        }

        public static string CalculateMD5HashAsString(Guid guid1, Guid guid2)
        {
            var md5Hash = CalculateMD5Hash(guid1, guid2);

            var sb = new StringBuilder();
            for (int i = 0; i < md5Hash.Length; i++)
            {
                // X2 gives two uppercase hex digits per byte, so the result is always 32
                // characters; for example 0x0a becomes 0A.
                sb.Append(md5Hash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        public static string CalculateMD5Hash(string stringToHash)
        {
            var md5 = MD5.Create();

            var bytes = Encoding.UTF8.GetBytes(stringToHash);
            var md5Hash = md5.ComputeHash(bytes);

            var sb = new StringBuilder();
            for(int i = 0; i < md5Hash.Length; i++)
            {
                sb.Append(md5Hash[i].ToString("X2"));
            }
            return sb.ToString();

        }
    }
}
