using System;
using System.IO;
using LanriNia.Communicator.Utilities.DateTimeFormat;
using LanriNia.Communicator.Utilities.Encryption;
using LanriNia.Communicator.Utilities.Files;
using LanriNia.Communicator.Utilities.SerialPort;
using LanriNia.Communicator.Utilities.TextFormat;
using Xunit;
using Keys = LanriNia.Communicator.Utilities.KeyIdentifier.KeyIdentifier;

namespace Tests.Utilities
{
    public class TextRulesTests
    {
        [Fact]
        public void RelativeDatesReadTheirTextsFromTheResources()
        {
            var formatter = DateTimeFormatter.Instance;
            var now = DateTime.Now;
            Assert.Equal("Today", formatter.GetRelativeDateOrTimeString(now));
            Assert.Equal("Yesterday", formatter.GetRelativeDateOrTimeString(now.AddDays(-1)));
            Assert.Equal("3 days ago", formatter.GetRelativeDateOrTimeString(now.AddDays(-3)));
            Assert.Equal("A week ago", formatter.GetRelativeDateOrTimeString(now.AddDays(-10)));
            Assert.Equal("3 weeks ago", formatter.GetRelativeDateOrTimeString(now.AddDays(-21).AddHours(-1)));
            Assert.Equal("5 years ago", formatter.GetRelativeDateOrTimeString(now.AddYears(-5).AddDays(-1)));
        }

        [Fact]
        public void UrlsAndSeparatorsAreRecognised()
        {
            Assert.True(PatternFinder.IsUrl("see www.example.com"));
            Assert.True(PatternFinder.IsUrl("[10.0.0.1]"));
            Assert.False(PatternFinder.IsUrl("hello world"));
            Assert.True(PatternFinder.AutoCorrectionProblematic("Hi."));
            Assert.False(PatternFinder.AutoCorrectionProblematic("."));

            Assert.True(Keys.IsSeparator(' '));
            Assert.True(Keys.IsWordSeparator(' '));
            Assert.False(Keys.IsNextWordSeparator(' '));
            Assert.True(Keys.IsSentenceSeparator('。'));
            Assert.False(Keys.IsSentenceSeparator(','));
            Assert.False(Keys.IsSeparator('a'));
        }

        [Fact]
        public void PortNumbersPathsAndStoredStringsConvert()
        {
            var ports = CommPortEnumerator.Instance;
            Assert.Equal(12, ports.ExtractPortNumber("COM12:"));
            Assert.Equal(0, ports.ExtractPortNumber("COM"));
            Assert.Equal(0, ports.ExtractPortNumber(""));

            char s = Path.DirectorySeparatorChar;
            Assert.Equal(".." + s + ".." + s + "d" + s + "e.txt", PathUtil.RelativePathTo(s + "a" + s + "b" + s + "c", s + "a" + s + "d" + s + "e.txt"));

            Assert.NotEqual("pässwörd", EncryptionHelper.EncryptString("pässwörd"));
            Assert.Equal("pässwörd", EncryptionHelper.DecryptString(EncryptionHelper.EncryptString("pässwörd")));
            Assert.Equal(string.Empty, EncryptionHelper.DecryptString(null));
        }
    }
}
