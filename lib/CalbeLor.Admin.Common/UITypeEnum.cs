namespace CalbeLor.Admin.Common
{
    /// <summary>The kind of client a navigation menu is shown in: the desktop client or the web client.</summary>
    public enum UITypeEnum
    {
        Desktop,
        Web
    }
}
