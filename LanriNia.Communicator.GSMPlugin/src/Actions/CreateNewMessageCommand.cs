/*
 * Plugin command that starts a new text message in a mode stored as one integer property named
 * NewMessageOption. ShowDialog lets the user pick the mode and writes it back as the only
 * property. Execute reads the mode and passes it to TextMessageHandler.CreateNewMessage, and
 * GetDetails turns it into a resource string. All three read the property with
 * CreateNewMessageAsBlank as the fallback when it is absent.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.GSMPlugin.Forms;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.GSMPlugin.Actions
{
    internal class CreateNewMessageCommand : PluginCommandClass<GSMDocument>
    {
        public const string CommandID = "{53AFB1B6-F721-477d-AD0E-D3B498B6EE23}";
        public const string CreateNewMessageOptionName = "NewMessageOption";

        public CreateNewMessageCommand() :
            base(CommandID, Properties.Resources.CreateNewMessageCommandName,
                            Properties.Resources.CreateNewMessageCommandDescription,
                            Properties.Resources.MainGroupName,
                            Properties.Resources.GeneralCommandSubGroupName)
        {
            // Marks the command as having a dialog, so ShowDialog can be used to edit its option.
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // With no stored option, CreateNewMessageAsBlank is used as the default.
            CreateNewMessageOption option = (CreateNewMessageOption)GetPropertyValue(properties, CreateNewMessageOptionName, (int)CreateNewMessageOption.CreateNewMessageAsBlank);
            Document.TextMessageHandler.CreateNewMessage(option);
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            CreateNewMessageDialog dialog = new CreateNewMessageDialog();

            dialog.DialogText = Name;

            // A stored value that cannot be read only shows the error, and the dialog still opens
            // with whatever option it started with.
            try
            {
                dialog.Option = (CreateNewMessageOption)GetPropertyValue(properties, CreateNewMessageOptionName, (int)CreateNewMessageOption.CreateNewMessageAsBlank);
            }
            catch (Exception ex)
            {
                ExceptionHandler.ShowException(ex);
            }

            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;
            // Cancel has already returned false with the properties untouched. On OK the list is
            // replaced rather than merged, so it holds exactly one property: the chosen option
            // written as the text of its integer value.
            properties.Clear();
            properties.Add(new PluginBase.PropertyClass(CreateNewMessageOptionName, ((int)dialog.Option).ToString()));
            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            CreateNewMessageOption option = (CreateNewMessageOption)GetPropertyValue(properties, CreateNewMessageOptionName, (int)CreateNewMessageOption.CreateNewMessageAsBlank);
            switch (option)
            {
                case CreateNewMessageOption.CreateNewMessageAsBlank:
                    return Properties.Resources.CreateNewMessageCommandDetailAsBlank;
                case CreateNewMessageOption.CreateNewMessageAsForward:
                    return Properties.Resources.CreateNewMessageCommandDetailAsForward;
                case CreateNewMessageOption.CreateNewMessageAsReply:
                    return Properties.Resources.CreateNewMessageCommandDetailAsReply;
                case CreateNewMessageOption.CreateNewMessageAsEdit:
                    return Properties.Resources.CreateNewMessageCommandDetailEdit;
                // Values outside the four known options produce an empty detail string.
                default:
                    return string.Empty;
            }
        }

    }
}
