using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using LanriNia.Communicator.PluginHandler;
using VSCommunicatorLib;

namespace Tests
{
    /// <summary>
    /// The host's part, as host/ does it: a document, the ScriptDialog with every plug-in beside it,
    /// buttons put on the page, drawn and pressed, and a button type redrawn when a plug-in asks.
    /// </summary>
    public class PluginHost
    {
        public readonly DisplayDocument Document = new DisplayDocument();
        public readonly ScriptDialog ScriptDialog = new ScriptDialog();

        /// <summary>The titles of the windows (message boxes, dialogs) the calls opened; each was closed.</summary>
        public readonly List<string> Dialogs = new List<string>();

        public PluginHost(params string[] pages)
        {
            foreach (string page in pages)
            {
                Document.Display.Pages.Add(page);
            }
            string folder = Path.Combine(Path.GetTempPath(), "Tests.Plugins");
            // The plug-ins in bin/ changed since the list was cached: it is searched again, as after an install.
            PluginFinder.DeleteAvailablePluginsCache();
            ScriptDialog.Initialize(folder, folder);
            ScriptDialog.SetSettingsFolder(folder);
            ScriptDialog.SetDisplayDocument(Document);
            Document.Application.Tools.ButtonTypeHandler.UpdateRequested += typeId =>
            {
                DisplayObjectCollection objects = Document.Display.ActivePage.DisplayObjects;
                for (int i = 0; i < objects.Count(); i++)
                {
                    var button = objects.GetAt(i) as DisplayButton;
                    if (button != null && button.ButtonType.ButtonTypeID == typeId) Draw(button);
                }
            };
        }

        public void SetPluginProperty(string propertyId, string value)
        {
            Document.Display.SetPluginPropertyValue(propertyId, Document.Display.ActivePage.Name, value);
        }

        /// <summary>Puts a button of the button type on the page.</summary>
        public DisplayButton AddButton(string buttonTypeId, int listIndex = 0, string text = "")
        {
            var button = new DisplayButton { ID = 100 + Document.Display.ActivePage.DisplayObjects.Count() };
            button.ButtonType.ButtonTypeID = buttonTypeId;
            button.ButtonType.ListIndex = listIndex;
            button.TextObject.Text = text;
            Document.Display.ActivePage.DisplayObjects.Add(button);
            return button;
        }

        /// <summary>Shows the page: each of its buttons is drawn, then the page-opened notice (22) goes out.</summary>
        public void ShowPage()
        {
            DisplayObjectCollection objects = Document.Display.ActivePage.DisplayObjects;
            for (int i = 0; i < objects.Count(); i++)
            {
                Draw((DisplayButton)objects.GetAt(i));
            }
            Notify(22);
        }

        public void Draw(DisplayButton button)
        {
            ScriptDialog.ClearParameters();
            CloseDialogs(() => ScriptDialog.UpdateButtonType(button.ButtonType.ButtonTypeID, button.ID));
        }

        public void Notify(int notifyId)
        {
            CloseDialogs(() => ScriptDialog.Notify(notifyId, ""));
        }

        /// <summary>Presses the button: its script, the given commands, is run.</summary>
        public void Press(DisplayButton button, params string[] commandIds)
        {
            Document.PressedButton = button;
            ScriptDialog.ClearExecuteScript();
            foreach (string commandId in commandIds)
            {
                ScriptDialog.AddCommand(commandId);
            }
            CloseDialogs(ScriptDialog.ExcecuteScript);
        }

        /// <summary>Makes the call; a window it opens is noted and closed after a moment.</summary>
        private void CloseDialogs(Action call)
        {
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (sender, e) =>
                {
                    if (Application.OpenForms.Count == 0) return;
                    Form form = Application.OpenForms[Application.OpenForms.Count - 1];
                    Dialogs.Add(form.Text);
                    form.Close();
                };
                timer.Start();
                call();
            }
        }
    }
}
