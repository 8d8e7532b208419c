using System;
using System.Collections.Generic;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMPlugin.UserControls;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities.DateTimeFormat;
using VSCommunicatorLib;

namespace LanriNia.Communicator.GSMPlugin.ButtonTypes
{
    /// <summary>
    /// Shows one part of the selected message: its text, its sender or receiver, that contact's
    /// picture or its date, as set by the stored option.
    /// </summary>
    class SelectedMessageButtonType : PluginButtonTypeClass<GSMDocument>
    {
        public const string ButtonTypeID = "{F249361F-7F0D-4905-A3EE-FD1D88CC04FC}";
        public const string SelectedMessagePropertyName = "SelectedMessageProperty";

        /// <summary>
        /// The stored option holds these values as integers (the page converter writes 0 to 3).
        /// </summary>
        internal enum SelectedMessageProperty
        {
            Recipient = 0,
            TimeStampDescriptive = 1,
            MessageText = 2,
            RecipientPicture = 3,
            TimeStamp = 4
        }

        private SelectedMessageButtonTypeControl _userControl;
        private readonly TextMessageHandler _textMessageHandler;

        public SelectedMessageButtonType(GSMDocument document)
            : base(ButtonTypeID, Properties.Resources.SelectedMessagePropertyButtonTypeName,
                   Properties.Resources.SelectedMessagePropertyButtonTypeDescription,
                   Properties.Resources.MainGroupName, Properties.Resources.SelectedMessageButtonTypeSubGroup)
        {
            Document = document;

            _textMessageHandler = Document.TextMessageHandler;
            _textMessageHandler.MessageSelected += DocumentMessageSelected;
            _textMessageHandler.SelectedMessageTextScrolled += DocumentMessageSelected;
        }

        private void DocumentMessageSelected()
        {
            Document.UpdateButtonsHelper(ButtonTypeID, false);
        }

        private SelectedMessageProperty ReadProperty(List<IProperty> properties)
        {
            // A missing or unreadable option falls back to showing the message text.
            try
            {
                return (SelectedMessageProperty)Convert.ToInt32(GetPropertyValue(properties, SelectedMessagePropertyName));
            }
            catch (Exception)
            {
                return SelectedMessageProperty.MessageText;
            }
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button == null)
                return;

            ISMSMessage message = _textMessageHandler.CurrentSelectedMessage;
            if (message == null)
            {
                button.TextObject.Text = String.Empty;
                button.PictureFileName = String.Empty;
                return;
            }

            switch (ReadProperty(properties))
            {
                case SelectedMessageProperty.Recipient:
                    button.TextObject.Text = _textMessageHandler.GetContactNameOrPhoneNumber(message);
                    break;
                case SelectedMessageProperty.RecipientPicture:
                    button.TextObject.Text = _textMessageHandler.GetContactNameOrPhoneNumber(message);
                    button.PictureFileName = _textMessageHandler.TextMessagingContactsDocument.Contacts.GetContactPicture(message.PhoneNumber);
                    break;
                case SelectedMessageProperty.TimeStamp:
                    button.TextObject.Text = message.TimeStamp != DateTime.MinValue
                        ? Utils.FormatDateToLocaleStandards(message.TimeStamp) : String.Empty;
                    break;
                case SelectedMessageProperty.TimeStampDescriptive:
                    button.TextObject.Text = message.TimeStamp != DateTime.MinValue
                        ? DateTimeFormatter.Instance.GetRelativeDateOrTimeString(message.TimeStamp) : String.Empty;
                    break;
                case SelectedMessageProperty.MessageText:
                    button.TextObject.Text = message.Text;
                    button.TextObject.CutText = true;
                    // Each scroll step moves the text up by 0.9 of the button height, as the new
                    // message text does.
                    button.TextObject.OffsetY = (int)(-0.9 * button.Height * _textMessageHandler.SelectedMessageTextScrollIncrements);
                    break;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button == null)
                return;

            button.LockNormalText = true;
            string property;
            switch (ReadProperty(properties))
            {
                case SelectedMessageProperty.Recipient:
                    property = Properties.Resources.SelectedMessagePropertyReceivers;
                    break;
                case SelectedMessageProperty.RecipientPicture:
                    property = Properties.Resources.SelectedMessagePropertyReceiverPicture;
                    break;
                case SelectedMessageProperty.TimeStamp:
                    property = Properties.Resources.SelectedMessagePropertyReceivedDate;
                    break;
                case SelectedMessageProperty.TimeStampDescriptive:
                    property = Properties.Resources.SelectedMessagePropertyReceivedDateRelative;
                    break;
                case SelectedMessageProperty.MessageText:
                    property = Properties.Resources.SelectedMessagePropertyMessageText;
                    break;
                default:
                    button.FixedSetupViewText = String.Empty;
                    return;
            }
            button.FixedSetupViewText = String.Format(Properties.Resources.SelectedMessageButtonTypeFixedSetupViewText, property);
        }

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            if (_userControl == null)
            {
                _userControl = new SelectedMessageButtonTypeControl();
            }
            _userControl.Property = ReadProperty(properties);
            return _userControl;
        }

        public override List<IProperty> StopEdit()
        {
            List<IProperty> list = new List<IProperty>();
            if (_userControl != null)
            {
                list.Add(new PropertyClass(SelectedMessagePropertyName, ((int)_userControl.Property).ToString()));
            }
            _userControl = null;
            return list;
        }
    }
}
