using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests.Run64Bit
{
    public class Run64BitTests
    {
        // Runs bin/Run64Bit.exe under Mono, as the README's start command does.
        static int Run(params string[] args)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Run64Bit.exe");
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args)) { UseShellExecute = false };
            using (var p = Process.Start(info))
            {
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        [Fact]
        public void StartsAProgramInItsFolderAndRefusesOtherArgumentCounts()
        {
            string dir = Path.Combine(Path.GetTempPath(), "run64-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string marker = Path.Combine(dir, "started");
            Assert.Equal(0, Run("/usr/bin/touch", "started", dir));
            for (int i = 0; i < 50 && !File.Exists(marker); i++) System.Threading.Thread.Sleep(100);
            Assert.True(File.Exists(marker));
            Assert.Equal(1, Run("/no/such/program", "x", dir));
            Assert.Equal(1, Run());
            Assert.Equal(1, Run("a", "b"));
        }
    }
}
