/*
 * Checks that Config's settings survive a Save and a Reload, and that a deleted or unreadable
 * settings file falls back to the defaults. Config.Instance is shared by all tests, so Dispose,
 * which xUnit calls after each test, deletes the settings file and reloads, leaving the defaults
 * for the next test.
 */
using System;
using System.IO;
using Sytemex.V1.Domain;
using Xunit;

namespace Sytemex.V1.Tests
{
    public class ConfigTests : IDisposable
    {
        public void Dispose()
        {
            File.Delete(Config.getCfgFileName());
            Config.Reload();
        }

        [Fact]
        public void SavesAndLoadsTheSettings()
        {
            var date = new DateTime(2026, 12, 1);
            Config.Instance.startCompactMode = false;
            Config.Instance.langISO = "th";
            Config.Instance.theme_idx = 3;
            Config.Instance.tempDir = "/data/iso";
            Config.Instance.useDefPath = false;
            Config.Instance.devTypeIdx = 2;
            Config.Instance.lastCheckDate = date;
            Config.Instance.Save();

            Config.Reload();

            Assert.False(Config.Instance.startCompactMode);
            Assert.Equal("th", Config.Instance.langISO);
            Assert.Equal(3, Config.Instance.theme_idx);
            Assert.Equal("/data/iso", Config.Instance.tempDir);
            Assert.False(Config.Instance.useDefPath);
            Assert.Equal(2, Config.Instance.devTypeIdx);
            Assert.Equal(date, Config.Instance.lastCheckDate);
        }

        [Fact]
        public void AMissingOrBrokenSettingsFileGivesTheDefaults()
        {
            File.Delete(Config.getCfgFileName());
            Config.Reload();
            Assert.True(Config.Instance.startCompactMode);
            Assert.Equal("en", Config.Instance.langISO);
            Assert.Equal(1, Config.Instance.devTypeIdx);

            // The truncated XML cannot be parsed, and none of it is kept: langISO stays the
            // default "en" rather than taking the half-written value.
            File.WriteAllText(Config.getCfgFileName(), "<Config><langISO>th");
            Config.Reload();
            Assert.Equal("en", Config.Instance.langISO);
            Assert.Equal(@"C:\", Config.Instance.tempDir);
        }
    }
}
