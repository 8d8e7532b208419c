using System.Collections.Generic;
using LanriNia.Communicator.GSMPlugin.UserControls;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Resources = LanriNia.Communicator.GSMPlugin.Properties.Resources;

namespace LanriNia.Communicator.GSMPlugin.ButtonTypes
{
    /// <summary>
    /// A flag for unread messages in the inbox: it can hide itself while there are none, and can
    /// show a text in which %n stands for the number of unread messages.
    /// </summary>
    internal class UnreadMessagesFlagButtonType : PluginButtonTypeClass<GSMDocument>
    {
        public const string ButtonTypeID = "{EB11AB84-3640-4bd2-824C-DBB40A424002}";
        private const string HideButtonPropertyName = "HideButtonWhenNoNewMessages";
        private const string UpdateTextPropertyName = "UpdateButtonText";
        private const string ButtonTextPropertyName = "ButtonText";

        private UnreadMessagesFlagControl _userControl;

        public UnreadMessagesFlagButtonType(GSMDocument document)
            : base(ButtonTypeID, Resources.UnreadMessageFlagButtonTypeName, Resources.UnreadMessageFlagButtonTypeDescription,
                   Resources.MainGroupName, Resources.SubIndicators)
        {
            Document = document;
            Document.TextMessageHandler.FolderContentChanged += DocumentFolderContentChanged;
        }

        private void DocumentFolderContentChanged()
        {
            Document.UpdateButtonsHelper(ButtonTypeID, true);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                int unread = Document.InboxUnreadCount;
                button.Visible = unread > 0 || !GetPropertyValue(properties, HideButtonPropertyName, true);
                if (GetPropertyValue(properties, UpdateTextPropertyName, false))
                {
                    string text = GetPropertyValue(properties, ButtonTextPropertyName, Resources.UnreadMessageFlagDefaultText);
                    button.TextObject.Text = text.Replace("%n", unread.ToString());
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

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            if (_userControl == null)
            {
                _userControl = new UnreadMessagesFlagControl();
            }
            _userControl.HideButtonWhenNoNewMessages = GetPropertyValue(properties, HideButtonPropertyName, true);
            _userControl.UpdateButtonText = GetPropertyValue(properties, UpdateTextPropertyName, false);
            _userControl.ButtonText = GetPropertyValue(properties, ButtonTextPropertyName, Resources.UnreadMessageFlagDefaultText);
            return _userControl;
        }

        public override List<IProperty> StopEdit()
        {
            List<IProperty> list = new List<IProperty>();
            if (_userControl != null)
            {
                list.Add(new PropertyClass(HideButtonPropertyName, _userControl.HideButtonWhenNoNewMessages.ToString()));
                list.Add(new PropertyClass(UpdateTextPropertyName, _userControl.UpdateButtonText.ToString()));
                list.Add(new PropertyClass(ButtonTextPropertyName, _userControl.ButtonText));
            }
            _userControl = null;
            return list;
        }
    }
}
