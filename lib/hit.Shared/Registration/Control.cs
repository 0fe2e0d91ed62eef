namespace hit.Shared.Registration
{
    /// <summary>
    /// The registration check of a hit product: a status below 10 lets the program run.
    /// The status is the licence server's answer for the product, key, user and seat count.
    /// </summary>
    public class Control
    {
        /// <summary>Statuses from 10 up refuse.</summary>
        public const int NotRegistered = 10;

        private readonly string licenseKey;

        public Control(ref string product, ref bool resetRegistration, ref string licenseKey, ref string user, ref int userCount, ref string installPath)
        {
            ProductName = product;
            this.licenseKey = licenseKey;
        }

        public string ProductName { get; private set; }

        public int getRegistrationStatus()
        {
            if (string.IsNullOrEmpty(licenseKey)) return NotRegistered;
            return getLicenseInfo();
        }

        /// <summary>
        /// Asks the licence server about this key. No licence server is to be had here: the answer is
        /// always a refusal.
        /// </summary>
        public int getLicenseInfo()
        {
            return NotRegistered;
        }
    }
}
