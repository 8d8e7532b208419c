using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;

namespace Tests
{
    /// <summary>
    /// The dialog a call opened, as the user sees it: its title and the texts of the labels, buttons,
    /// check boxes, radio buttons, group boxes and tab pages on it. It is cancelled after a moment.
    /// </summary>
    public class ShownDialog
    {
        public string Title;
        public readonly List<string> Texts = new List<string>();

        /// <summary>The names of the text controls on it that show no text.</summary>
        public readonly List<string> Blank = new List<string>();

        /// <summary>Makes the call; the first dialog it opened, or null when it opened none.</summary>
        public static ShownDialog Of(Action call)
        {
            ShownDialog shown = null;
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (sender, e) =>
                {
                    if (Application.OpenForms.Count == 0) return;
                    Form form = Application.OpenForms[Application.OpenForms.Count - 1];
                    if (shown == null)
                    {
                        shown = new ShownDialog { Title = form.Text };
                        shown.Read(form);
                    }
                    form.DialogResult = DialogResult.Cancel;
                };
                timer.Start();
                call();
            }
            return shown;
        }

        /// <summary>The plug-in's configure dialog, as the host opens it.</summary>
        public static ShownDialog Configure(IPlugin plugin)
        {
            return Of(plugin.ShowConfigureDialog);
        }

        /// <summary>The plug-in's properties dialog, for a page with no stored values.</summary>
        public static ShownDialog PluginProperties(IPlugin plugin)
        {
            return Of(() => plugin.ShowPropertySettingsDialog(
                new List<PluginPropertyValue>(), new List<PluginPropertyValue>(), new List<PluginPropertyValue>()));
        }

        /// <summary>The command's properties dialog, for a command with no stored values.</summary>
        public static ShownDialog CommandProperties(IPluginCommand command)
        {
            return Of(() => command.ShowDialog(new List<IProperty>()));
        }

        private void Read(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (control is Label || control is ButtonBase || control is GroupBox || control is TabPage)
                {
                    if (control.Text.Length == 0) Blank.Add(control.Name);
                    else Texts.Add(control.Text);
                }
                Read(control);
            }
        }
    }
}
