/*
 * Exercises the preferences provider through sessions. A user's own row for a key overrides a
 * shared default row, and saving writes or replaces only the user's own row and returns its
 * version. An unknown session reads null and saves nothing. Each test uses new Guid-based keys and
 * sessions so rows in the shared database don't collide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace CalbeLorAdmin.UserPreferences.Tests
{
    public class UserPreferencesTests
    {
        private readonly UserPreferencesProvider provider = new UserPreferencesProvider();

        private static string NewKey()
        {
            return "key-" + Guid.NewGuid();
        }

        private static void SaveDefault(string key, string configuration)
        {
            // A row with UserID -1 and Version 'default' is what these tests treat as the default
            // every user falls back to.
            ConfigDb.Scalar("INSERT INTO UserPreferences (UserID, PreferencesKey, Preferences, Version) VALUES (-1, @p0, @p1, 'default')", key, configuration);
        }

        [Fact]
        public void SavedPreferencesAreReadBackAndSavingAgainReplacesThem()
        {
            string session = ConfigDb.NewSession(), key = NewKey();
            string first = provider.SaveUserPreferences(session, new Sage.Common.Contracts.UserPreferences { PreferencesKey = key, Configuration = "<grid width='10'/>" });
            string second = provider.SaveUserPreferences(session, new Sage.Common.Contracts.UserPreferences { PreferencesKey = key, Configuration = "<grid width='20'/>" });

            Sage.Common.Contracts.UserPreferences read = provider.GetUserPreferences(session, key);
            Assert.Equal("<grid width='20'/>", read.Configuration);
            // The string Save returns is the version the read reports, and each save yields a new
            // one.
            Assert.Equal(second, read.Version);
            Assert.NotEqual(first, second);
            // count(*) comes back as a 64-bit integer, hence 1L; a single row means the second
            // save replaced the first.
            Assert.Equal(1L, ConfigDb.Scalar("SELECT count(*) FROM UserPreferences WHERE PreferencesKey = @p0", key));
        }

        [Fact]
        public void UserWithoutOwnPreferencesGetsTheDefaultAndSavingLeavesItAlone()
        {
            string session = ConfigDb.NewSession(), key = NewKey();
            SaveDefault(key, "default layout");
            Assert.Equal("default layout", provider.GetUserPreferences(session, key).Configuration);

            provider.SaveUserPreferences(session, new Sage.Common.Contracts.UserPreferences { PreferencesKey = key, Configuration = "own layout" });
            Assert.Equal("own layout", provider.GetUserPreferences(session, key).Configuration);
            // A different session still reads the default, so saving never touched the -1 row.
            Assert.Equal("default layout", provider.GetUserPreferences(ConfigDb.NewSession(), key).Configuration);
        }

        [Fact]
        public void SeveralKeysGiveTheUsersOwnOverTheDefaultAndSkipUnknownKeys()
        {
            string session = ConfigDb.NewSession(), own = NewKey(), onlyDefault = NewKey();
            SaveDefault(own, "default A");
            SaveDefault(onlyDefault, "default B");
            provider.SaveUserPreferences(session, new Sage.Common.Contracts.UserPreferences { PreferencesKey = own, Configuration = "own A" });

            List<Sage.Common.Contracts.UserPreferences> read = provider.GetUserPreferences(session, new List<string> { own, onlyDefault, NewKey() });
            // The provider's result order isn't relied on: the user's own key is sorted first
            // before comparing.
            Assert.Equal(new[] { "own A", "default B" }, read.OrderBy(p => p.PreferencesKey == own ? 0 : 1).Select(p => p.Configuration));
            // The third, unknown key contributes no entry.
            Assert.Equal(2, read.Count);
        }

        [Fact]
        public void UnknownSessionGetsNothingAndSavesNothing()
        {
            string key = NewKey();
            SaveDefault(key, "default");

            Assert.Null(provider.GetUserPreferences("no-such-session", key));
            Assert.Null(provider.GetUserPreferences("no-such-session", new List<string> { key }));
            // Saving under an unknown session returns an empty string instead of a version.
            Assert.Equal(string.Empty, provider.SaveUserPreferences("no-such-session", new Sage.Common.Contracts.UserPreferences { PreferencesKey = key, Configuration = "x" }));
        }
    }
}
