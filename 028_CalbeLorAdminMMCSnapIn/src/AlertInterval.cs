namespace CalbeLorAdmin.MMCSnapIn
{
    /// <summary>An entry of the alert's polling interval list: its caption and length in seconds.</summary>
    public class AlertInterval
    {
        public readonly string caption;
        public readonly int intervalInSeconds;

        public AlertInterval(string caption, int intervalInSeconds)
        {
            this.caption = caption;
            this.intervalInSeconds = intervalInSeconds;
        }

        public override string ToString()
        {
            return caption;
        }
    }
}
