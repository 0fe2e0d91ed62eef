/*
 * Pairs a sample's identifier, fixed at construction, with display text that callers can replace
 * later.
 */
namespace Telbezo.Palplus.Integration.Controls.OverlappingChart
{
    /// <summary>
    /// 検体アイテムの表示情報を格納するクラス
    /// </summary>
    public class SampleItemDisplayInfo
    {
        public SampleItemDisplayInfo(string sampleId, string displayText)
        {
            SampleId = sampleId;
            DisplayText = displayText;
        }

        public string SampleId { get; private set; }
        /// <summary>
        /// Unlike SampleId, this has a public setter, so the shown label can change without
        /// changing the identifier.
        /// </summary>
        public string DisplayText { get; set; }
    }
}
