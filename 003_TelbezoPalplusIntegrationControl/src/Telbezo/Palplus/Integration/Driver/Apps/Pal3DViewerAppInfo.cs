/*
 * Exposes one shared read-only name string for the desktop 3D viewer application.
 */
namespace Telbezo.Palplus.Integration.Driver.Apps
{
    public static class Pal3DViewerAppInfo
    {
        public static readonly string Name = "3DViewerDesktop";
    }
}
