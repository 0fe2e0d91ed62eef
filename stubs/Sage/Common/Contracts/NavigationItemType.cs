// Stand-in for the accounting host's Sage.Common.Contracts.NavigationItemType: what a navigation
// (menu) entry is, a folder holding entries or an item that opens a target.
namespace Sage.Common.Contracts
{
    public enum NavigationItemType
    {
        Folder = 0,
        Item = 1
    }
}
