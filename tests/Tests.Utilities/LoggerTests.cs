using System;
using System.IO;
using LanriNia.Communicator.Utilities.Logger;
using Xunit;

namespace Tests.Utilities
{
    public class LoggerTests
    {
        [Fact]
        public void LoggerConfigSetsTheFileThresholdAndTheEmailFlag()
        {
            string folder = Path.Combine(Path.GetTempPath(), "logger-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, "logger.config"), new[] { "# comment", "fileLogThreshold=WARN", "logEmail=True" });

            Logger.Initialize(folder, folder);
            Assert.True(Logger.Global.LogEmail);
            var logger = new Logger("Tests" + Guid.NewGuid().ToString("N"));
            logger.Info("not written");
            logger.Log(LogLevel.Warning, "written");
            var text = File.ReadAllText(Assert.Single(Directory.GetFiles(folder, "Tests*.log")));
            Assert.Contains("WARN", text);
            Assert.Contains("written", text);
            Assert.DoesNotContain("not written", text);

            File.WriteAllLines(Path.Combine(folder, "logger.config"), new[] { "logEmail =true", "fileLogThreshold=warn" });
            Logger.Initialize(folder, folder);
            Assert.False(Logger.Global.LogEmail);
            new Logger("Other" + Guid.NewGuid().ToString("N")).Warning("dropped");
            // "warn" is not a known name: the threshold falls back to ERROR.
            Assert.All(Directory.GetFiles(folder, "Other*.log"), f => Assert.DoesNotContain("dropped", File.ReadAllText(f)));
        }
    }
}
