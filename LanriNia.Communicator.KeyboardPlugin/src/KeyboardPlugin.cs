/*
 * Assembles the keyboard plugin. One KeyboardDocument is created and handed to every command,
 * button type and property object the plugin registers, so they all read and change the same
 * keyboard state. After construction, the host drives the plugin through overrides:
 * SetDisplayDocument links the document to the open display and clears its lists, and UserLoggedIn
 * and display-open notifications load the layout. Button, mode-change and layout-change
 * notifications update the repeat flag, the lists or the displayed buttons. Property settings are
 * edited through a modal dialog, and an OK result is reported back as true.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Forms;
using VSCommunicatorLib;

namespace LanriNia.Communicator.KeyboardPlugin
{
    public class KeyboardPlugin : PluginClass
    {
        /// <summary>
        /// A single document shared by all registered objects, created once per plugin instance.
        /// </summary>
        private KeyboardDocument _document;

        public KeyboardPlugin()
        {
            ID = "{2DEB6549-FF6E-4f67-BAE4-361F8C018A97}";
            Name = LanriNia.Communicator.KeyboardPlugin.Properties.Resources.KeyboardPluginName;
            Description = LanriNia.Communicator.KeyboardPlugin.Properties.Resources.PluginDescription;

            // initialize document data
            _document = new KeyboardDocument();
            _document.Plugin = this;

            // add commands
            this.Commands.Add(new CommandChangeContent());
            this.Commands.Add(new CommandChangeLayout());
            this.Commands.Add(new PressKeyboardKeyCommand());
            this.Commands.Add(new SetLanguageCommand());
            // Each entry is cast to the generic KeyboardDocument command type, so an object of any
            // other type in Commands would throw an InvalidCastException here.
            foreach (PluginCommandClass<KeyboardDocument> command in this.Commands)
            {
                command.Plugin = this;
                command.Document = _document;
            }

            // add button types
            this.ButtonTypes.Add(new ButtonTypeKey());
            this.ButtonTypes.Add(new LowerButtonType());
            this.ButtonTypes.Add(new UpperButtonType());
            this.ButtonTypes.Add(new SignsButtonType());
            this.ButtonTypes.Add(new DigitsButtonType());
            foreach (PluginButtonTypeClass<KeyboardDocument> b in this.ButtonTypes)
            {
                b.Plugin = this;
                b.Document = _document;
            }

            // add properties
            this.PluginProperties.Add(new SpaceObjectNameProperty());
            this.PluginProperties.Add(new SpaceBackroundColorForProperty());
            this.PluginProperties.Add(new SpaceFontProperty());
            this.PluginProperties.Add(new SpaceTextProperty());
            this.PluginProperties.Add(new SpacePictureProperty());
            this.PluginProperties.Add(new BackspaceObjectNameProperty());
            this.PluginProperties.Add(new BackspaceTextProperty());
            this.PluginProperties.Add(new BackspaceBackgroundColorForProperty());
            this.PluginProperties.Add(new BackspaceFontProperty());
            this.PluginProperties.Add(new BackspacePictureProperty());
            foreach (PluginPropertyClass<KeyboardDocument> property in this.PluginProperties)
            {
                property.Plugin = this;
                property.Document = _document;
            }

            // add templates
            this.Templates.Add(new LettersButtonTemplate());
            this.Templates.Add(new NumbersButtonTemplate());
            this.Templates.Add(new CapsLockButtonTemplate());
            this.Templates.Add(new SymbolsButtonTemplate());
            this.Templates.Add(new KeyboardButtonButtonTemplate());
            this.Templates.Add(new KeyboardButtonWriteButtonTemplate());
        }

        public override string PluginPropertiesText
        {
            get { return LanriNia.Communicator.KeyboardPlugin.Properties.Resources.PluginPropertiesText; }
        }

        public override bool ShowPropertySettingsDialog(ref List<PluginPropertyValue> _propertiesPage,
                                                        ref List<PluginPropertyValue> _propertiesDisplay,
                                                        ref List<PluginPropertyValue> propertiesAllPages)
        {
            KeyBoradPluginPropertiesDialog dlgKeyboard = new KeyBoradPluginPropertiesDialog(DisplayDocument, this,
                                                                                            ref _propertiesPage,
                                                                                            ref _propertiesDisplay,
                                                                                            ref propertiesAllPages);
            DialogResult dr = dlgKeyboard.ShowDialog();
            // Only an OK result reports that the settings were accepted; closing or cancelling
            // returns false.
            if (dr == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        public override void UserLoggedIn(string userName)
        {
            // Loads the layout with true as the argument, the same call made on keyboard layout
            // changes, whereas opening a display passes false.
            _document.LoadLayout(true);
        }

        public override void Notify(int notifyID, string extraInformation)
        {
            // Button up and down only toggle Released, a static flag on DoContiuouslyDialog. Its
            // value is therefore shared by every instance of that class, including the sending
            // dialog the key command keeps.
            if (notifyID == (int)NotifyConstants.ButtonUp)
            {
                DoContiuouslyDialog.Released = true;
            }
            else if (notifyID == (int)NotifyConstants.ButtonDown)
            {
                DoContiuouslyDialog.Released = false;
            }
            else if (notifyID == (int)NotifyConstants.BeforeModeChange)
            {
                // Before a mode change, the lists are destroyed only when the display is not in
                // run view; closing the display always destroys them.
                if (!DisplayDocument.RunView) _document.DestroyLists();
            }
            else if (notifyID == (int)NotifyConstants.DisplayClose)
            {
                _document.DestroyLists();
            }
            else if (notifyID == (int)NotifyConstants.DisplayOpen)
            {
                _document.LoadLayout(false);
            }
            else if (notifyID == (int)NotifyConstants.KeyboardLayoutChange)
            {
                // Guarded so that nothing runs while no display document is set. The layout reload
                // runs first so that the five button-type refreshes below draw from the new
                // layout.
                if (DisplayDocument != null)
                {
                	_document.LoadLayout(true);
                	DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeKey.ButtonTypeID.ToString());
                    DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(DigitsButtonType.ButtonTypeID);
                    DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(UpperButtonType.ButtonTypeID);
                    DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(LowerButtonType.ButtonTypeID);
                    DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(SignsButtonType.ButtonTypeID);
                }
            }
        }

        public override void SetDisplayDocument(DisplayDocument displayDocument)
        {
            // The base call runs first, then the document gets the same display reference,
            // including null.
            base.SetDisplayDocument(displayDocument);
            _document.DisplayDocument = displayDocument;

            // make sure that all lists are empty for the new document
            if (displayDocument != null)
            {
                // Lists are cleared only for a real display; passing null just detaches the
                // document.
                _document.DestroyLists();
            }
        }
    }
}
