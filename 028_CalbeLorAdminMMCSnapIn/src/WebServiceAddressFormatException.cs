using System;

namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>A web service address that is not an absolute http, https or soap.tcp address.</summary>
    [Serializable]
    public class WebServiceAddressFormatException : FormatException
    {
        public WebServiceAddressFormatException()
            : base(txtres.WebService_AddressNotValid)
        {
        }
    }
}
