/*
 * Lets the user pick which field of the selected email message a button should fetch, and exposes
 * the choice as a SelectedMessageProperty value. The constructor fills a list box with twelve
 * localized names and selects the first. The Property getter and setter translate between list
 * position and enum value through two matching switches. The list position is the only link
 * between the two, so the item order in the constructor and both switches must stay in step. The
 * Load and SelectedIndexChanged handlers are empty; the choice is read only when Property is
 * queried.
 */
using System;
using System.Windows.Forms;

namespace LanriNia.Communicator.Email.Forms
{
    public class SelectedMessageButtonTypeControl : LanriNia.Communicator.PluginBase.ButtonPropertiesUserControl
    {
        /// <summary>
        /// Holds the twelve localized property names; an entry's position is its only link to a
        /// SelectedMessageProperty value.
        /// </summary>
        private System.Windows.Forms.ListBox properties;
        private System.ComponentModel.IContainer components = null;

        public SelectedMessageButtonTypeControl()
        {
            InitializeComponent();
            // Items are added in the order the switches in Property expect, from 0 for message
            // text to 11 for attachment count; inserting or moving a line here shifts every later
            // index, so both switches must change with it.
            properties.Items.Add(Properties.Resources.SelectedMessagePropertyMessageText);
            properties.Items.Add(Properties.Resources.SelectedMessagePropertySubject);
            properties.Items.Add(Properties.Resources.SelectedMessagePropertySenderAddress);
            properties.Items.Add(Properties.Resources.SelectedMessagePropertySenderNameOrAddress);
            properties.Items.Add(Properties.Resources.SelectedMessagePropertySenderPicture);
            properties.Items.Add(Properties.Resources.SelectedMessagePropertyReceivers);
            properties.Items.Add(Properties.Resources.SelectedMessagePropertyCCReceivers);
            properties.Items.Add(Properties.Resources.SelectedMessagePropertyBCCReceivers);
            properties.Items.Add(Properties.Resources.SelectedMessagePropertyReceivedDate);
            properties.Items.Add(Properties.Resources.SelectedMessagePropertyReceivedDateText);
            properties.Items.Add(Properties.Resources.SelectedMessagePropertySentDate);
            properties.Items.Add(Properties.Resources.SelectedMessagePropertyAttachmentCount);
            // A new control therefore reports MessageText until Property is set.
            properties.SelectedIndex = 0;
        }

        /// <summary>
        /// Wired to Load in InitializeComponent but does nothing; all setup happens in the
        /// constructor.
        /// </summary>
        private void UserControl1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to SelectedIndexChanged but does nothing; the selection is read only through
        /// Property.
        /// </summary>
        private void properties_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        //------------------------------------------------------------------------------
        /// <summary>
        /// Propertyn jota yritetään hakea valitusta viestistä.
        /// </summary>
        //------------------------------------------------------------------------------
        internal LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty Property
        {
            get
            {
                // Translates list position to enum value. For example, index 3, the fourth item
                // added, yields SenderNameOrAddress.
                switch (properties.SelectedIndex)
                {
                    case 0:
                        return LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.MessageText;
                    case 1:
                        return LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.Subject;
                    case 2:
                        return LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.SenderAddress;
                    case 3:
                        return LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.SenderNameOrAddress;
                    case 4:
                        return LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.SenderPicture;
                    case 5:
                        return LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.Receivers;
                    case 6:
                        return LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.CCReceivers;
                    case 7:
                        return LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.BCCReceivers;
                    case 8:
                        return LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.ReceivedDate;
                    case 9:
                        return LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.ReceivedDateText;
                    case 10:
                        return LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.SentDate;
                    case 11:
                        return LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.AttachmentCount;
                    // Reached when SelectedIndex is -1 (nothing selected) or outside 0 to 11;
                    // returns the enum's zero value.
                    default:
                        return default(LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty);
                }
            }
            set
            {
                // Inverse of the getter. A value with no case leaves the current selection
                // unchanged, so a following get returns the previously selected property.
                switch (value)
                {
                    case LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.MessageText:
                        properties.SelectedIndex = 0;
                        break;
                    case LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.Subject:
                        properties.SelectedIndex = 1;
                        break;
                    case LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.SenderAddress:
                        properties.SelectedIndex = 2;
                        break;
                    case LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.SenderNameOrAddress:
                        properties.SelectedIndex = 3;
                        break;
                    case LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.SenderPicture:
                        properties.SelectedIndex = 4;
                        break;
                    case LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.Receivers:
                        properties.SelectedIndex = 5;
                        break;
                    case LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.CCReceivers:
                        properties.SelectedIndex = 6;
                        break;
                    case LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.BCCReceivers:
                        properties.SelectedIndex = 7;
                        break;
                    case LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.ReceivedDate:
                        properties.SelectedIndex = 8;
                        break;
                    case LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.ReceivedDateText:
                        properties.SelectedIndex = 9;
                        break;
                    case LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.SentDate:
                        properties.SelectedIndex = 10;
                        break;
                    case LanriNia.Communicator.Email.ButtonTypes.SelectedMessage.SelectedMessageButtonType.SelectedMessageProperty.AttachmentCount:
                        properties.SelectedIndex = 11;
                        break;
                }
            }
        }

        /// <summary>
        /// Disposes the designer components on explicit disposal, then hands over to the base
        /// class, which disposes the child controls such as the list box.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the list box at (3, 3), 215 by 134 pixels, and wires the two empty handlers; the
        /// list starts empty and the constructor fills it afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.properties = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // properties
            // 
            this.properties.FormattingEnabled = true;
            this.properties.Location = new System.Drawing.Point(3, 3);
            this.properties.Name = "properties";
            this.properties.Size = new System.Drawing.Size(215, 134);
            this.properties.TabIndex = 11;
            this.properties.SelectedIndexChanged += new System.EventHandler(this.properties_SelectedIndexChanged);
            // 
            // SelectedMessageButtonTypeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.properties);
            this.Name = "SelectedMessageButtonTypeControl";
            this.Load += new System.EventHandler(this.UserControl1_Load);
            this.ResumeLayout(false);
        }
    }
}
