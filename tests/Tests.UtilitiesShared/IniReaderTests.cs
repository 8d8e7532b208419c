using System.IO;
using LanriNia.Communicator.Utilities.Files;
using Xunit;

namespace Tests.UtilitiesShared
{
    public class IniReaderTests
    {
        // The IR plug-in reads old remote files and the page-set chooser reads ready-made sets
        // through IniReader: names ignore case, values are trimmed and unquoted, and anything
        // missing or unreadable gives the caller's default.
        [Fact]
        public void ReadsValuesAsTheProfileFunctionsDo()
        {
            string file = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(file, new[]
                {
                    "; old remote",
                    "[Count]",
                    "Button Count = 2",
                    "[Button 1]",
                    "Name=\"Power\"",
                    "Name=Second",
                    "Repeat=x"
                });
                IniReader reader = new IniReader(file);

                Assert.Equal(2, reader.ReadInteger("count", "button count", 0));
                Assert.Equal("Power", reader.ReadString("Button 1", "name", "none"));
                Assert.Equal(3, reader.ReadInteger("Button 1", "Repeat", 3));
                Assert.Equal("none", reader.ReadString("Button 2", "Name", "none"));
                Assert.Equal("d", new IniReader(file + ".missing").ReadString("Count", "Button Count", "d"));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
