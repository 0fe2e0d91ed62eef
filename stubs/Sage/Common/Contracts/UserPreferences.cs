// Stand-in for the accounting host's Sage.Common.Contracts user preferences: one block of preferences stored
// under a key, with the version identifier it was saved under.
namespace Sage.Common.Contracts
{
    public interface IUserPreferences
    {
        string PreferencesKey { get; }

        string Configuration { get; }
    }

    public class UserPreferences : IUserPreferences
    {
        public string PreferencesKey { get; set; }

        public string Configuration { get; set; }

        public string Version { get; set; }
    }
}
