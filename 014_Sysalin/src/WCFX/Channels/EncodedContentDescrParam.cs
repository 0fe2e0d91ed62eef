namespace Sysalin.WCFX.Channels
{
    /// <summary>
    /// One parameter of an encoded SOAP/TCP content description (a parameter id such as the charset
    /// and its value).
    /// </summary>
    internal struct EncodedContentDescrParam
    {
        public int ParamID;
        public string Value;

        public EncodedContentDescrParam(int paramID, string value)
        {
            ParamID = paramID;
            Value = value;
        }
    }
}
