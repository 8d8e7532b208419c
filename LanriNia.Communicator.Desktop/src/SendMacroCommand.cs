/*
 * Defines a command that takes a non-empty text parameter, switches back to the previously active
 * window and sends that text as keystrokes. ShowDialog edits the text through SendMacroDialog and
 * stores it as the only property, and GetDetails shows it as the command's summary.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Desktop.Properties;
using LanriNia.Communicator.PluginUtilities;
using System.Windows.Forms;
using System.Threading;

namespace LanriNia.Communicator.Desktop
{
    class SendMacroCommand : PluginCommandClass<DesktopPlugin>
    {
        public static string CommandID { get { return "{7C45CE6C-2EB0-4edf-AEEF-B50C1751AA6D}"; } }

        // Properties
        public const string ParameterProperty = "Parameter";


        public SendMacroCommand()
            : base(CommandID,
                DesktopResources.SendMacroCommandName,
                DesktopResources.SendMacroCommandDescription,
                DesktopResources.DesktopGroupName,
                DesktopResources.KeystrokesSubGroup)
        {
            // Marks the command as having a settings dialog, which ShowDialog provides.
            HasDialog = true;
        }

        /// <summary>
        /// An empty or missing parameter sends nothing and leaves window focus alone. Otherwise
        /// focus moves first, and a 100 ms pause comes between the window switch and the sending of
        /// the text.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            string txtToSend = GetPropertyValue(properties, ParameterProperty, "");
            if (!txtToSend.Equals(""))
            {
                Document.DisplayDocument.Application.Tools.Window.ActivatePrevious();
                Thread.Sleep(100);
                TextSender.Send(txtToSend, Document.DisplayDocument, false);
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            SendMacroDialog d = new SendMacroDialog();
            d.DialogText = Name;

            string txtToSend = GetPropertyValue(properties, ParameterProperty, "");
            d.TexToSend = txtToSend;

            DialogResult result = d.ShowDialog();

            // Only OK with non-empty text replaces the whole property list. Cancel, or OK with
            // empty text, returns false and leaves the properties unchanged.
            if (result == DialogResult.OK)
            {
                if (!d.TexToSend.Equals(""))
                {
                    properties.Clear();
                    properties.Add(new PropertyClass(ParameterProperty, d.TexToSend));
                    return true;
                }
                else return false;
            }
            else return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            return GetPropertyValue(properties, ParameterProperty, "");
        }
    }
}
