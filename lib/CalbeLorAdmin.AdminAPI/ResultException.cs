using System;

namespace CalbeLorAdmin.AdminAPI
{
    /// <summary>
    /// A failure with its result code. Its Message is the serialized ResultInfo, so that the text a task
    /// reports to the client can be read back into the code.
    /// </summary>
    [Serializable]
    public class ResultException : Exception
    {
        public ResultException(ResultInfo info, Exception innerException)
            : base(info.Serialize(), innerException)
        {
            Info = info;
        }

        public ResultInfo Info { get; private set; }

        public ResultCode ResultCode
        {
            get { return Info.ResultID; }
        }

        public static void Throw(ResultCode code)
        {
            Throw(code, null);
        }

        public static void Throw(ResultCode code, Exception innerException)
        {
            ResultInfo info = new ResultInfo { ResultID = code, Message = code.ToString() };
            for (Exception e = innerException; e != null; e = e.InnerException)
                info.ErrorMessages.Add(e.Message);
            throw new ResultException(info, innerException);
        }
    }
}
