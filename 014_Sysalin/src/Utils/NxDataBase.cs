/*
 * Declares the callback type that receives a ByteCounterStream sender and a byte count.
 */
using Sysalin.GZip;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;

namespace Sysalin.Utils
{
    public delegate void BytesReadCallback(Utils.ByteCounterStream sender, long byteRead);
}
