/*
 * Maps each target type to the caption shown to the user. A type without its own case falls back
 * to its enum name, so every value still gets some caption.
 */
using Sage.Common.Contracts;

namespace CalbeLorAdmin.ManifestSchema.Common
{
    /// <summary>Target type tools: how a feature target's type is named to the user.</summary>
    public static class TTTools
    {
        public static string GetTargetTypeCaption(TargetType type)
        {
            switch (type)
            {
                case TargetType.AppToRun: return "Application";
                case TargetType.Report: return "Report";
                case TargetType.StubLauncher: return "Feature Launcher";
                case TargetType.ExternalApp: return "External Application";
                case TargetType.Workspace: return "Workspace";
                case TargetType.ReportViewerByType: return "Report Viewer";
                case TargetType.GenericEnquiry: return "Generic Enquiry";
                case TargetType.Url: return "Web Address";
                case TargetType.Dashboard: return "Dashboard";
                // Values with no case show their enum member name, and a number outside the enum
                // shows as its digits.
                default: return type.ToString();
            }
        }
    }
}
