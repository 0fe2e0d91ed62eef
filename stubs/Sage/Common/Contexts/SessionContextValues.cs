// Stand-in for the accounting host's session values (Sage.Common.Contexts): what the current session holds.
namespace Sage.Common.Contexts
{
    public static class SessionContextValues
    {
        private const string ActiveUserNumberKey = "ActiveUserNumber";
        private const string SessionIDKey = "SessionID";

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

        /// <summary>The ID of the current session; null where none is signed on.</summary>
        public static string SessionID
        {
            get { return (string)SessionContext.Context[SessionIDKey]; }
            set { SessionContext.Context[SessionIDKey] = value; }
        }
    }
}
