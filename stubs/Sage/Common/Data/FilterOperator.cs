// Stand-in for the accounting host's query operators (Sage.Common.Data.FilterOperator).
namespace Sage.Common.Data
{
    public enum FilterOperator
    {
        Equal,
        Not_Equal,
        Greater_Than,
        Greater_Than_or_Equals,
        Less_Than,
        Less_Than_or_Equals,
        Like,
        Not_Like
    }
}
