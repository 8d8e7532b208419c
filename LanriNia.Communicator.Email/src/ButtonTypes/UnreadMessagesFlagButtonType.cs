using System;
using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Email.ButtonTypes
{
    /// <summary>
    /// A flag for unread messages in the inbox: it can hide itself while there are none, and can
    /// show a text in which # stands for the number of unread messages (the properties the
    /// plug-in's script converter gives it).
    /// </summary>
    internal class UnreadMessagesFlagButtonType : PluginButtonTypeClass<EmailDocument>
    {
        public const string ButtonTypeID = "{0CEDA43B-AC4C-41f9-B7F0-C5EDC298D123}";
        private const string HideButtonPropertyName = "HideWhenNoMessages";
        private const string UpdateTextPropertyName = "UpdateButtonText";
        private const string ButtonTextPropertyName = "ButtonText";

        public UnreadMessagesFlagButtonType(EmailDocument document)
            : base(ButtonTypeID, Resources.UnreadMessageFlagButtonTypeName, Resources.UnreadMessageFlagButtonTypeDescription,
                   Resources.ButtonTypeGroupName, Resources.GeneralButtonTypeSubGroup)
        {
            Document = document;
            Document.FolderContentChanged += RefreshButton;
        }

        private void RefreshButton(object sender, EventArgs e)
        {
            Plugin.RefreshButton(ButtonTypeID);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                int unread = Document.Folders.InboxUnreadCount;
                button.Visible = unread > 0 || !GetPropertyValue(properties, HideButtonPropertyName, true);
                if (GetPropertyValue(properties, UpdateTextPropertyName, false))
                {
                    string text = GetPropertyValue(properties, ButtonTextPropertyName, Resources.UnreadMessageFlagDefaultText);
                    button.TextObject.Text = text.Replace("#", unread.ToString());
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.Visible = true;
                button.LockNormalText = true;
                button.FixedSetupViewText = Resources.UnreadMessageFlagFixedSetupViewText;
            }
        }
    }
}
