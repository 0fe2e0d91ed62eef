namespace Telbezo.Palplus.PalPlusApi
{
    /// <summary>
    /// A message published through the <see cref="EventBroker"/>, which numbers it.
    /// </summary>
    public class EventMessage
    {
        public long Id { get; set; }
    }
}
