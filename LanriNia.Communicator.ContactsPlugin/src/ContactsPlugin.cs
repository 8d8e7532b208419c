/*
 * Registers the contacts plugin with the host. The constructor builds one ContactsDocument and
 * links it, together with the plugin itself, to every command, button type, variable and property
 * it adds. After that the host drives the plugin through callbacks: login and user switch set up
 * and tear down the document, contact-change notifications are forwarded to it, and file chooser
 * answers set the edited contact's picture path. ConvertCommand handles one script command during
 * conversion, and ShowPropertySettingsDialog opens the dialog for the selected-contact settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.ContactsPlugin.Properties;

using VSCommunicatorLib;

namespace LanriNia.Communicator.ContactsPlugin
{
    public class ContactsPlugin : PluginClass
    {
        #region Initialization

        /// <summary>
        /// This ID is also the key that a file chooser answer must carry in its first parameter
        /// before its path is accepted.
        /// </summary>
        private const string PluginID = "{434F6A0C-9147-41B8-948F-0C8A8D506B78}";
        private ContactsDocument mDocument = null;

        public ContactsPlugin()
            : base()
        {
            // General information for the plugin
            this.ID = PluginID;
            this.Name = Resources.PLUGIN_NAME;
            this.Description = Resources.PluginDescription;
            this.DefaultVisible = false;

            /////////////////////////////////////////
            // Plugin commands
            /////////////////////////////////////////

            mDocument = new ContactsDocument(this);

            // mDocument must already exist at this point, since the loop below hands that same
            // instance to each command.
            Commands.Add(new ContactSelectedCommand());
            Commands.Add(new ResetCurrentContactCommand());
            Commands.Add(new MoveSelectedContactCommand());
            Commands.Add(new ScrollContactListCommand());
            Commands.Add(new AddNewContactCommand());
            Commands.Add(new ModifyContactCommand());
            Commands.Add(new DeleteContactCommand());
            Commands.Add(new SaveContactsListCommand());
            Commands.Add(new CancelContactChangesCommand());
            Commands.Add(new SelectPhoneNumberUsageCommand());
            Commands.Add(new OpenFileChooserCommand());

            // Associate each command to this plugin and to the document
            foreach (PluginCommandClass<ContactsDocument> pluginCommand in Commands)
            {
                // The foreach casts each entry to PluginCommandClass<ContactsDocument>, so a
                // command added above that does not derive from it would throw
                // InvalidCastException here.
                pluginCommand.Plugin = this;
                pluginCommand.Document = mDocument;
            }

            /////////////////////////////////////////
            // Plugin button types
            /////////////////////////////////////////

            ButtonTypes.Add(new ContactListItemNameButtonType(mDocument));
            ButtonTypes.Add(new ContactListItemPictureButtonType(mDocument));
            ButtonTypes.Add(new ContactListItemBackgroundButtonType(mDocument));
            ButtonTypes.Add(new ContactListItemButtonType(mDocument));
            ButtonTypes.Add(new ScrollButtonType(mDocument));
            ButtonTypes.Add(new InformationLabelButtonType(mDocument));
            ButtonTypes.Add(new SelectPhoneUsageButtonType(mDocument));
            ButtonTypes.Add(new EditedInformationLabelButtonType(mDocument));
            ButtonTypes.Add(new AddModifyButtonType(mDocument));

            // Associate each button type to this plugin 
            foreach (PluginButtonTypeClass<ContactsDocument> pluginButtonType in ButtonTypes)
            {
                // Button types already received the document through their constructors, so only
                // the plugin back-reference is set here.
                pluginButtonType.Plugin = this;
            }

            /////////////////////////////////////////
            // Plugin variables
            /////////////////////////////////////////

            Variables.Add(new NameTextFieldVariable(Document));
            Variables.Add(new EmailTextFieldVariable(Document));
            Variables.Add(new PhoneNumberFieldVariable(Document));
            Variables.Add(new PhoneUsageTypeFieldVariable(Document));

            // Associate each variable to this plugin 
            foreach (PluginVariableClass pluginVariable in Variables)
            {
                // Variables likewise get the document in their constructors and subscribe to its
                // events there; this loop only sets the plugin.
                pluginVariable.Plugin = this;
            }

            /////////////////////////////////////////
            // Plugin properties
            /////////////////////////////////////////

            PluginProperties.Add(new ContactSelectedBGColor());
            PluginProperties.Add(new ShowSelectedContact());

            // Associate each property to this plugin and to the document
            foreach (PluginPropertyClass<ContactsDocument> pluginProperty in PluginProperties)
            {
                // Properties are constructed without a document, so both links are set here.
                pluginProperty.Plugin = this;
                pluginProperty.Document = mDocument;
            }
        }
        #endregion
        #region Accessor methods

        /// <summary>
        /// Exposes the single document created in the constructor; the field is not reassigned
        /// anywhere else.
        /// </summary>
        internal ContactsDocument Document { get { return mDocument; } }

        #endregion
        #region Notifications

        /// <summary>
        /// Only file chooser answers are handled; every other notification from another plugin is
        /// ignored.
        /// </summary>
        public override void NotifyFromPlugin(PluginsNotifyConstants notify, List<string> parameters)
        {
            switch (notify)
            {
                case PluginsNotifyConstants.PIC_FILECHOOSER_ANSWER:
                    onFileChooserFileSelected(parameters);
                    break;
            }
        }

        /// <summary>
        /// Expects at least two parameters: the requesting plugin's ID and the chosen path. A
        /// shorter list makes the indexing throw. Once the check completes, the chooser is stopped
        /// whether or not the answer was accepted.
        /// </summary>
        private void onFileChooserFileSelected(List<string> parameters)
        {
            // IMPORTANT: be sure response correspond to a file request by this plugin
            if (parameters[0] == PluginID && parameters[1] != "" && Document.EditContactState != ContactsDocument.EditContactStateEnum.UNDEFINED)
            {
                // Reached only when the answer carries this plugin's ID, a non-empty path and an
                // edit in progress (state not UNDEFINED). For example, {PluginID, "pic.png"} with
                // no edit in progress leaves the picture unchanged.
                Document.EditedContact.PictureFilePath = parameters[1];
            }

            // We do not need the filechooser plugin anymore
            Document.FileChooserManager.Stop();
        }

        #endregion
        #region Script Conversion

        public override void Notify(int notifyID, string extraInformation)
        {
            // Only ContactChange is acted on, and extraInformation is not used.
            if (notifyID == (int)NotifyConstants.ContactChange)
                // Contacts have changed - take appropriate action
                Document.NotifyContactChange();
        }

        /// <summary>
        /// Returns true only for ContactsPlugin.AddNewContact, matched without regard to case. When
        /// that command comes from the deleted-commands source, a replacement command ID is also
        /// added to the converter. Any other name, or any exception while parsing, returns false.
        /// </summary>
        public override bool ConvertCommand(string line)
        {
            try
            {
                Version3ScriptCommandParser parser = new Version3ScriptCommandParser(line);
                string commandName = parser.GetCommand();
                Version3CommandConverter converter = DisplayDocument.Application.Tools.CommandConverter;
                if (String.Compare(commandName, "ContactsPlugin.AddNewContact", true) == 0)
                {
                    // If AddNewContact was deleted, then replace the command
                    if (converter.Source == CommandConverterSource.cvsFromDeletedCommands)
                    {
                        converter.AddCommand("{27E19C31-F4F5-450D-8F12-412E31D723DD}");
                    }
                    // Save the command anyway since it needed to be deleted from the deleted commands
                    return true;
                }
            }
            catch (Exception)
            {
                // Something happen during the parse of the command... do not take the risk to replace and crash... let this one proceed
                //  (The command exist because it was up for deletion anyway)
            }

            return false;
        }
        #endregion
        #region LogIn/LogOut

        public override void UserLoggedIn(string userName)
        {
            try
            {
                // Initialize runs before the host application is attached. Any exception from
                // either call is discarded without a message.
                Document.Initialize();
                Document.SetApplication(DisplayDocument.Application);
            }
            catch (Exception)
            {
            }
        }

        public override void PrepareSwitchUser()
        {
            try
            {
                // Undoes the login setup by uninitializing the document and then detaching the
                // application. Unlike at login, a failure here is shown to the user.
                Document.Uninitialize();
                Document.SetApplication(null);
            }
            catch (Exception e)
            {
                ExceptionHandler.ShowException(e);
            }
        }
        #endregion
        #region Property page handling
        public override bool ShowPropertySettingsDialog(
            ref List<PluginPropertyValue> propertiesPage,
            ref List<PluginPropertyValue> propertiesDisplay,
            ref List<PluginPropertyValue> propertiesAllPages)
        {
            PluginProperties.ContactSelectedPropertiesDialog frm = new PluginProperties.ContactSelectedPropertiesDialog(
                DisplayDocument, this, ref propertiesPage, ref propertiesDisplay, ref propertiesAllPages);

            // True only when the user closes the dialog with OK; any other result, such as Cancel,
            // returns false.
            if (frm.ShowDialog() == DialogResult.OK)
                return true;
            else
                return false;
        }

        public override string PluginPropertiesText
        {
            get { return Properties.Resources.ContactSelectedPropertiesText; }
        }
        #endregion
    }
}
