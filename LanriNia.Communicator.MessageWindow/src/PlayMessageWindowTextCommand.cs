/*
 * Plays the active message window's text as sound sentences, driven by two boolean properties,
 * wait and revert, that ShowDialog edits and GetDetails summarises. Execute passes revert as the
 * first argument and wait as the second to PlaySoundSentences. ShowDialog prefills the dialog, and
 * on OK replaces the property list with both values written as bool strings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MessageWindow.Dialogs;
using LanriNia.Communicator.MessageWindow.Properties;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.MessageWindow
{
    internal class PlayMessageWindowTextCommand
        : PluginCommandClass<MessageWindowPlugin>
    {
        public const string CommandID =
            @"{EA8B2605-EAB3-4b2c-A0F5-43A1CAD4005E}";


        public const string PropertyWait = @"wait";
        public const string PropertyRevert = @"revert";

		public PlayMessageWindowTextCommand()
			: base(CommandID, MessageWindowResource.PlayMessageWindowTextCommandName,
				   MessageWindowResource.PlayMessageWindowTextCommandInfo, MessageWindowResource.MessageWindowGroupName, MessageWindowResource.GeneralSubGroup)
		{
            HasDialog = true;
        }


		public override void Execute(List<IProperty> properties)
		{
            bool wait = GetPropertyValue(properties, PropertyWait, false);
            // With no stored revert value, Execute uses true, while wait defaults to false.
            bool reverse = GetPropertyValue(properties, PropertyRevert, true);

            Document.ActiveMessageWindow.PlaySoundSentences(reverse, wait);
		}

        public override bool ShowDialog(List<IProperty> properties)
        {
            PlayMessageWindowTextCommandDialog dlg
                = new PlayMessageWindowTextCommandDialog();
            dlg.DialogText = Name;
            try
            {
                dlg.Wait = GetPropertyValue(properties,
                                            PropertyWait, false);
                dlg.Revers = GetPropertyValue(properties,
                                            PropertyRevert, true);
            }
            catch (Exception ex)
            {
                // A failure while prefilling is reported, and the dialog still opens with whatever
                // values it received.
                ExceptionHandler.ShowException(ex);
            }
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            properties.Clear();
            properties.Add(new PropertyClass(PropertyWait, dlg.Wait.ToString()));
            properties.Add(new PropertyClass(PropertyRevert, dlg.Revers.ToString()));
            return true;
        }

        /// <summary>
        /// Builds the label shown for the command's settings, with missing values counting as
        /// false. Both set gives the Wait text, a comma and the Revert text; one set gives just its
        /// text; neither gives an empty string.
        /// </summary>
        public override string GetDetails(List<IProperty> properties)
        {
            bool wait = GetPropertyValue(properties, PropertyWait, false);
            bool revert = GetPropertyValue(properties, PropertyRevert, false);

            string detail = string.Empty;

            if (wait)
            {
                detail = MessageWindowResource.Wait;
            }
            if (revert)
            {
                if (wait)
                {
                    detail = detail + @", " + MessageWindowResource.Revert; 
                }
                else
                {
                    detail = MessageWindowResource.Revert;
                }
            }
            return detail;
        }
    }
}
