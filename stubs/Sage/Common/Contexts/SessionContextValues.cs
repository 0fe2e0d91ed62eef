// Stand-in for the accounting host's session values (Sage.Common.Contexts): what the current session holds.
namespace Sage.Common.Contexts
{
    public static class SessionContextValues
    {
        private const string ActiveUserNumberKey = "ActiveUserNumber";

        /// <summary>The number of the user the current session belongs to; -1 where none is signed on.</summary>
        public static int ActiveUserNumber
        {
            get
            {
                object value = SessionContext.Context[ActiveUserNumberKey];
                return value == null ? -1 : (int)value;
            }
            set { SessionContext.Context[ActiveUserNumberKey] = value; }
        }
    }
}
