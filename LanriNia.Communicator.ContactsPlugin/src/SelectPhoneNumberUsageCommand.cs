using System;
using System.Collections.Generic;
using System.Linq;

using LanriNia.Communicator.ContactsPlugin.Commands;
using LanriNia.Communicator.ContactsPlugin.Commands.Dialogs;
using LanriNia.Communicator.ContactsPlugin.Properties;

using LanriNia.Communicator.PluginBase;

using VSCommunicatorLib;

namespace LanriNia.Communicator.ContactsPlugin
{
    /// <summary>
    /// Command to set the phone number usage for the selected contact
    /// </summary>
    class SelectPhoneNumberUsageCommand : PluginCommandClass<ContactsDocument>
    {
        /// <summary>
        /// Property command name for the phone number useage
        /// </summary>
        private const string SelectPhoneProperty = "SelectPhoneUsage";

        /// <summary>
        /// Command ID
        /// </summary>
        private const string CommandID = "{1AB2D20D-2838-48AB-9D0D-F0345755BD88}";

        /// <summary>
        /// Constructor
        /// </summary>
        internal SelectPhoneNumberUsageCommand()
            : base(CommandID, Resources.SelectPhoneNumberUsageCommandName, Resources.SelectPhoneNumberUsageCommandDescription,
                                                    Resources.GroupName, Resources.EditContactSubgroupName)
        {
            // We have a dialog
            this.HasDialog = true;
        }

        /// <summary>
        /// Executes the command
        /// </summary>
        /// <param name="properties">Command properties</param>
        public override void Execute(List<IProperty> properties)
        {
            PhoneNumberUsage phoneNumberUsage = this.GetPhoneNumberUsage(properties);

            // Update the display document
            if (this.Document.EditContactState != ContactsDocument.EditContactStateEnum.UNDEFINED)
            {
                this.Document.EditedPhoneUsage = phoneNumberUsage;

                // The phone usage variable is found by its fixed ID and cast directly, so it must
                // exist and be of this type.
                PhoneUsageTypeFieldVariable phoneUsageVariable = (PhoneUsageTypeFieldVariable)this.Plugin.GetVariableByID("{46E2C556-0877-435C-A414-F8AF12216BBD}");

                // The edited value and the shown variable are kept in step. The variable holds the
                // text form of the usage.
                phoneUsageVariable.SetValue(this.Document.PhoneUsageToString(phoneNumberUsage), true);
            }
        }

        /// <summary>
        /// Gets the details string of the command for the UI
        /// </summary>
        /// <param name="properties">Command properties</param>
        /// <returns>Appropriate details string</returns>
        public override string GetDetails(List<IProperty> properties)
        {
            PhoneNumberUsage phoneNumberUsage = GetPhoneNumberUsage(properties);

            string details = string.Empty;

            // Messages-only and calls-only have their own text. Every other value, including one
            // outside the enum, is shown as both.
            switch (phoneNumberUsage)
            {
                case PhoneNumberUsage.pnuMessagesOnly:
                    details = Resources.TextMessagingOnly;
                    break;
                case PhoneNumberUsage.pnuCallsOnly:
                    details = Resources.CallingOnly;
                    break;
                default:
                    details = Resources.Both;
                    break;
            }

            return details;
        }

        /// <summary>
        /// Displays the dialog for the command
        /// </summary>
        /// <param name="properties">Command properties</param>
        /// <returns>True true if the information was updated, false if cancel</returns>
        public override bool ShowDialog(List<IProperty> properties)
        {
            // Create the new dialog
            SelectPhoneNumberUsageCommandDialog dlg = new SelectPhoneNumberUsageCommandDialog();

            dlg.DialogText = this.Name;
            dlg.PhoneNumberUsage = this.GetPhoneNumberUsage(properties);

            // Show dialog and check if canceled
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                properties.Clear();

                // The usage is stored as its integer text, so GetPhoneNumberUsage can cast it
                // back.
                properties.Add(new PropertyClass(SelectPhoneProperty, ((int)dlg.PhoneNumberUsage).ToString()));

                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the phone number useage from the property list
        /// </summary>
        /// <param name="properties">Command properties</param>
        /// <returns>The phone number usage</returns>
        private PhoneNumberUsage GetPhoneNumberUsage(List<IProperty> properties)
        {
            // Messages-only is both the default when the property is absent and the fallback when
            // reading it fails. An out-of-range integer still casts without an error.
            try
            {
                return (PhoneNumberUsage)this.GetPropertyValue(properties, SelectPhoneProperty, (int)PhoneNumberUsage.pnuMessagesOnly);
            }
            catch (Exception)
            {
                return PhoneNumberUsage.pnuMessagesOnly;
            }
        }
    }
}
