using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Xunit;

namespace Tests.KeyboardPlugin
{
    public class ChangeLanguageDialogTests
    {
        // The set-language command's dialog lists the installed layout files by language and gives back the
        // chosen file's culture, whatever the directory separator of the path.
        [Fact]
        public void TheLanguageDialogGivesTheLayoutFilesCulture()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.KeyboardPlugin.Languages");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "en-US.dta"), "");
            var document = new DisplayDocument();
            document.Application.ApplicationPaths.InstalledKeyboardLayoutFilesPath = folder + Path.DirectorySeparatorChar;
            IPlugin plugin = new LanriNia.Communicator.KeyboardPlugin.KeyboardPlugin();
            plugin.SetDisplayDocument(document);
            var properties = new List<IProperty>();

            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (sender, e) =>
                {
                    if (Application.OpenForms.Count > 0) Application.OpenForms[0].AcceptButton.PerformClick();
                };
                timer.Start();
                Assert.True(plugin.GetCommandByID("{46EC2447-F51A-4F02-B09C-0968E293FFC5}").ShowDialog(properties));
            }

            Assert.Equal("en-US", properties[0].Value);
        }
    }
}
