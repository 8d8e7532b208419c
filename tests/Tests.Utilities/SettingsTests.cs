using System;
using System.Configuration;
using System.IO;
using LanriNia.Communicator.Utilities.Settings;
using Xunit;

namespace Tests.Utilities
{
    public class SettingsTests
    {
        static SettingsPropertyCollection Properties()
        {
            var property = new SettingsProperty("Volume") { PropertyType = typeof(int), DefaultValue = "5", SerializeAs = SettingsSerializeAs.String };
            return new SettingsPropertyCollection { property };
        }

        static string Read(CustomDirectorySettingsProvider provider)
        {
            return (string)provider.GetPropertyValues(new SettingsContext(), Properties())["Volume"].SerializedValue;
        }

        [Fact]
        public void StoredValuesComeBackFromTheSettingsFileAndDefaultsWithoutADirectory()
        {
            var provider = new CustomDirectorySettingsProvider { ApplicationName = "Tests" };
            Assert.Equal("5", Read(provider));

            provider.DirectoryPath = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Assert.Equal("5", Read(provider));

            var values = new SettingsPropertyValueCollection();
            values.Add(new SettingsPropertyValue(Properties()["Volume"]) { SerializedValue = "8" });
            provider.SetPropertyValues(new SettingsContext(), values);

            var again = new CustomDirectorySettingsProvider { ApplicationName = "Tests", DirectoryPath = provider.DirectoryPath };
            Assert.Equal("8", Read(again));
            Assert.Contains("<Volume>8</Volume>", File.ReadAllText(provider.DirectoryPath + "user.config"));
        }
    }
}
