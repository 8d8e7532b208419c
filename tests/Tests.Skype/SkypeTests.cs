using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using LanriNia.Communicator.PluginHandler;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Contact;
using VSCommunicatorLib;
using Xunit;

namespace Tests.Skype
{
    public class SkypeTests
    {
        [Fact]
        public void ContactListShowsNoRowsWhileTheServiceHasNobodySignedIn()
        {
            var document = new DisplayDocument();
            document.Display.Pages.Add("Contacts");
            var dialogs = new List<string>();
            var scriptDialog = new ScriptDialog();
            string folder = Path.Combine(Path.GetTempPath(), "Tests.Skype");
            PluginFinder.DeleteAvailablePluginsCache();
            scriptDialog.Initialize(folder, folder);
            scriptDialog.SetSettingsFolder(folder);
            CloseDialogs(dialogs, () => scriptDialog.SetDisplayDocument(document));

            DisplayButton background = AddButton(document, ContactBackgroundListButtonType.ButtonId);
            DisplayButton name = AddButton(document, ContactNameListButtonType.ButtonId);
            name.TextObject.Text = "old";
            foreach (DisplayButton button in new[] { background, name })
            {
                scriptDialog.ClearParameters();
                CloseDialogs(dialogs, () => scriptDialog.UpdateButtonType(button.ButtonType.ButtonTypeID, button.ID));
            }

            Assert.Empty(dialogs);
            Assert.False(((IDisplayObject)background).Visible);
            Assert.Equal("", name.TextObject.Text);
        }

        private static DisplayButton AddButton(DisplayDocument document, string buttonTypeId)
        {
            var button = new DisplayButton { ID = 100 + document.Display.ActivePage.DisplayObjects.Count() };
            button.ButtonType.ButtonTypeID = buttonTypeId;
            button.ButtonType.ListIndex = 0;
            document.Display.ActivePage.DisplayObjects.Add(button);
            return button;
        }

        /// <summary>Makes the call; a window it opens is noted and closed after a moment.</summary>
        private static void CloseDialogs(List<string> dialogs, Action call)
        {
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (sender, e) =>
                {
                    if (Application.OpenForms.Count == 0) return;
                    Form form = Application.OpenForms[Application.OpenForms.Count - 1];
                    dialogs.Add(form.Text);
                    form.Close();
                };
                timer.Start();
                call();
            }
        }
    }
}
