/*
 * Registers a phrase plugin with the host and connects its parts. The constructor creates one
 * PhraseHandler and fills the base class collections: commands, button types, variables,
 * properties and templates. It then links most of these objects back to the plugin. Host events
 * arrive through Notify. Most of them clear the handler's list and item flags so that phrase data
 * is treated as stale; some also switch off phrase prediction or ask the host to redraw phrase
 * buttons. ConvertCommand turns older script command lines into host commands or button-type
 * registrations through the host's command converter. It claims every recognised name, including
 * names that produce no output.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using LanriNia.Communicator.PluginBase;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PhrasePlugin.Properties;
using LanriNia.Communicator.Desktop;

namespace LanriNia.Communicator.PhrasePlugin
{
    /// <summary>
    /// Plugin entry class. It also acts as the Document for its own commands, button types and
    /// properties, because the wiring loops in the constructor set Document to this.
    /// </summary>
    public class PhrasePlugin : PluginClass
    {
        /// <summary>
        /// Holds the single handler created in the constructor. Nothing in this class replaces it,
        /// so every caller of Handler and every notification works on the same instance.
        /// </summary>
        private PhraseHandler _PhraseHandler;

        public PhrasePlugin()
        {
            ID = @"{093E7006-0A5A-4c4a-B560-64034ECC3D1D}";
            Name = PhraseRes.PhrasesPlugin;
            Description = PhraseRes.PluginDescription;

            // The handler is created first and given its back-reference to the plugin before any
            // command, button type or property object exists.
            _PhraseHandler = new PhraseHandler();
            _PhraseHandler.Plugin = this;

            // Every object added to Commands must derive from PluginCommandClass<PhrasePlugin>.
            // The foreach below casts each item to that type, and an item that cannot be cast
            // makes the constructor throw InvalidCastException.
            Commands.Add(new WriteSelectedPhraseCommand());
            Commands.Add(new SaySelectedPhraseCommand());
            Commands.Add(new EditPhraseCommand());
            Commands.Add(new DeleteSelectedPhraseCommand());
            Commands.Add(new MovePhraseCommand());
            Commands.Add(new SavePhraseCommand());
            Commands.Add(new SavePhraseFromMessageWindow());
            Commands.Add(new SelectPhraseCommand());

            // All entries go into the same Commands collection, so this command is wired by the
            // loop below like the others.
            Commands.Add(new ScrollPhraseCommand());

            Commands.Add(new DeselectPhraseCommand());
            Commands.Add(new RememberSelectedPhraseCommand());
            Commands.Add(new SelectRememberedPhraseCommand());
            Commands.Add(new SelectPhraseListCommand());
            Commands.Add(new ScrollPhraseListCommand());
            Commands.Add(new EditPhraseListCommand());
            Commands.Add(new SavePhraseListCommand());
            Commands.Add(new MovePhraseListCommand());
            Commands.Add(new DeleteSelectedPhraseListCommand());
            Commands.Add(new ConfigureCommand());
            Commands.Add(new SayPhraseCommand());
            Commands.Add(new WritePredictedPhraseCommand());

            //  Set the plugin and document properties for all IPluginCommand objects.
            foreach(PluginCommandClass<PhrasePlugin> item in Commands)
            {
                // Plugin and Document are both set to this plugin instance, so a command reaches
                // the plugin and the handler through either property.
                item.Plugin = this;
                item.Document = this;
            }

            // The same cast rule applies here. Each button type must derive from
            // PluginButtonTypeClass<PhrasePlugin>, or the loop below throws.
            ButtonTypes.Add(new PhraseButtonType());
            ButtonTypes.Add(new PhraseListButtonType());
            ButtonTypes.Add(new PhraseScrollStatusButtonType());
            ButtonTypes.Add(new PhraseListScrollStatusButtonType());
            ButtonTypes.Add(new SelectedPhraseButtonType());
            ButtonTypes.Add(new SelectedPhraseListButtonType());
            ButtonTypes.Add(new PredictedPhraseButtonType());

            //  Set the plugin and document properties for all IPluginButtonType objects.
            foreach(PluginButtonTypeClass<PhrasePlugin> item in ButtonTypes)
            {
                // Button types get the same Plugin and Document wiring as the commands.
                item.Plugin = this;
                item.Document = this;
            }

            // Variables are cast to the non-generic PluginVariableClass, and the loop below sets
            // only Plugin on them, not Document.
            Variables.Add(new EditPhraseVariable());
            Variables.Add(new EditPhraseListVariable());

            //  Set the plugin properties for all IPluginVariable objects.
            foreach(PluginVariableClass item in Variables)
            {
                // Document is not set for variables, unlike commands, button types and properties.
                item.Plugin = this;
            }

            // These four properties cover the selected background and border colours for phrase
            // items and phrase lists.
            PluginProperties.Add(new PhraseItemSelectedBorderColor());
            PluginProperties.Add(new PhraseItemSelectedBGColor());
            PluginProperties.Add(new PhraseListSelectedBGColor());
            PluginProperties.Add(new PhraseListSelectedBorderColor());

            //  Set the plugin and document properties for all IPluginProperty objects.
            foreach (PluginPropertyClass<PhrasePlugin> item in PluginProperties)
            {
                // Properties must derive from PluginPropertyClass<PhrasePlugin> for this cast to
                // succeed, and they receive both Plugin and Document.
                item.Plugin = this;
                item.Document = this;
            }
                     
            // No loop follows the template additions, so templates get no Plugin or Document
            // assignment in this constructor.
            Templates.Add(new ReadPhraseButtonTemplate());
            Templates.Add(new WritePhraseButtonTemplate());
            Templates.Add(new SendPhraseButtonTemplate());
            Templates.Add(new WritePhrasePredictionTemplate());
        }

        /// <summary>
        /// Read-only access to the handler created in the constructor. The same instance is
        /// returned on every call.
        /// </summary>
        public PhraseHandler Handler
        {
            get
            {
                return _PhraseHandler;
            }
        }

        /// <summary>
        /// The text comes from the plugin's resource strings, so its value follows the current
        /// resource culture rather than being fixed in code.
        /// </summary>
        public override string PluginPropertiesText
        {
            get { return PhraseRes.PluginPropertiesText; }
        }

        /// <summary>
        /// Only IsInitialized is cleared here. The PhraseListInitialize and PhraseItemInitialize
        /// flags that UnInitialize resets are left unchanged.
        /// </summary>
        public override void PrepareSwitchUser()
        {
            _PhraseHandler.IsInitialized = false;
        }

        public override void UserLoggedIn(string userName)
        {
            // Login handling is passed to the handler, and the user name argument is not
            // forwarded.
            _PhraseHandler.NewUserLogin();
        }

        /// <summary>
        ///     Notifies the plugin about various events.
        /// </summary>
        /// <param name="notifyID">Identifies the type of notification.</param>
        /// <param name="extraInformation">Additional information.</param>
        /// <seealso cref="PluginBase.eNotify"/> 
        public override void Notify(int notifyID, string extraInformation)
        {
            // The branches form an else-if chain, so each notification runs at most one branch. An
            // ID that matches no branch is ignored.
            if(notifyID == (int)eNotify.LocaleChanged)
            {
                //  Invalidate the phrase list in the handler and update all visible drawings.
                UnInitialize();
            }
            else if (notifyID == (int)eNotify.PhrasePredictionChanged)
            {
                // The phrase flags are cleared before prediction is turned off, so both the stale
                // data and the prediction state are reset for this event.
                UnInitialize();
                //turn off prediction                

                VSCommunicatorLib.IApplication IApp = DisplayDocument.Application;
                // Tools is cast to ITools. If the host returned an object that does not implement
                // that interface, the cast would throw InvalidCastException.
                VSCommunicatorLib.ITools ITool = (VSCommunicatorLib.ITools)(IApp.Tools);
                VSCommunicatorLib.IPhrasePrediction IPhraseP = ITool.PhrasePrediction;
                // Setting Active to false only switches prediction off. Nothing in this plugin
                // turns it back on.
                IPhraseP.Active = false;

            }
            else if (notifyID == (int)eNotify.DisplayLoaded)
            {
                // Loading a display only marks phrase data as stale. Prediction is left as it was.
                UnInitialize();
            }
            else if (notifyID == (int)eNotify.DisplayClosing)
            {
                // Closing a display is handled the same way as loading one: the flags are cleared
                // and nothing else happens.
                UnInitialize();
            }
            else if (notifyID == (int)eNotify.ShowTextStorageChanged)
            {
                // This branch repeats the PhrasePredictionChanged steps: clear the flags, then
                // deactivate prediction.
                UnInitialize();
                VSCommunicatorLib.IApplication IApp = DisplayDocument.Application;
                VSCommunicatorLib.ITools ITool = (VSCommunicatorLib.ITools)(IApp.Tools);
                VSCommunicatorLib.IPhrasePrediction IPhraseP = ITool.PhrasePrediction;
                IPhraseP.Active = false;
            }
            else if (notifyID == (int)eNotify.ConversationPhraseListNotify)
            {
                // This branch does not clear the flags. It resets the handler to its default
                // phrase list and then redraws the buttons that show that list.
                _PhraseHandler.SetDefaultPhraseList();
                VSCommunicatorLib.IApplication IApp = DisplayDocument.Application;
                VSCommunicatorLib.ITools ITool = (VSCommunicatorLib.ITools)(IApp.Tools);
                VSCommunicatorLib.ButtonTypeHandler ButtonTypeHandler = ITool.ButtonTypeHandler;
                ButtonTypeHandler.UpdateButtonsByType(PhraseListButtonType.ButtonTypeID);
                // This button type ID is written as a literal string instead of a ButtonTypeID
                // constant. ConvertCommand registers the same literal for
                // Phrase.RegisterPhraseButton.
                ButtonTypeHandler.UpdateButtonsByType("{18433AF0-F2B0-4b34-BD5A-F6BB5396F158}");
                ButtonTypeHandler.UpdateButtonsByType(PhraseScrollStatusButtonType.ButtonTypeID);
                ButtonTypeHandler.UpdateButtonsByType(SelectedPhraseButtonType.ButtonTypeID);
                VSCommunicatorLib.IWindow IWindow = ITool.Window;
                // The window is refreshed after all four button types are updated, so the redraw
                // reflects the new default list.
                IWindow.Refresh();
            }
            else if (notifyID ==(int)eNotify.AfterTalk)
            {
                // After speech, only the predicted-phrase buttons are updated. The flags and the
                // prediction state stay untouched.
                VSCommunicatorLib.IApplication IApp = DisplayDocument.Application;
                VSCommunicatorLib.ITools ITool = (VSCommunicatorLib.ITools)(IApp.Tools);
                VSCommunicatorLib.ButtonTypeHandler ButtonTypeHandler = ITool.ButtonTypeHandler;
                ButtonTypeHandler.UpdateButtonsByType(PredictedPhraseButtonType.ButtonTypeID);
            }
            else if (notifyID ==(int)eNotify.StartMessageWindowChanged)
            {                
                // Switching the start message window turns prediction off but keeps the phrase
                // flags, so loaded phrase data stays valid.
                VSCommunicatorLib.IApplication IApp = DisplayDocument.Application;
                VSCommunicatorLib.ITools ITool = (VSCommunicatorLib.ITools)(IApp.Tools);
                VSCommunicatorLib.IPhrasePrediction IPhraseP = ITool.PhrasePrediction;
                IPhraseP.Active = false;
            }
        }

        /// <summary>
        /// Resets both handler flags so the list and item data count as uninitialised. The guard
        /// skips the writes when both flags are already false, and the end state is the same either
        /// way.
        /// </summary>
        private void UnInitialize()
        {
            if (_PhraseHandler.PhraseListInitialize || _PhraseHandler.PhraseItemInitialize)
            {
                _PhraseHandler.PhraseListInitialize = false;
                _PhraseHandler.PhraseItemInitialize = false;
            }
        }

        /// <summary>
        /// The three property lists are passed by reference into the dialog's constructor. The
        /// method returns true only when the dialog closes with OK; Cancel or any other result
        /// returns false.
        /// </summary>
        public override bool ShowPropertySettingsDialog(ref List<PluginPropertyValue> _propertiesPage, ref List<PluginPropertyValue> _propertiesDisplay, ref List<PluginPropertyValue> propertiesAllPages)
        {
            PhrasePluginPropertiesDialog Dialog = new PhrasePluginPropertiesDialog(DisplayDocument, this, ref _propertiesPage, ref _propertiesDisplay, ref propertiesAllPages);
            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                //  Return true to indicate that the settings are changed for a global page and that they should be saved in all user profiles.
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Each name is compared against a fixed set of names without regard to case, and the first
        /// match returns true. Output is produced only when Converter.Source matches the kind that
        /// name belongs to: csButtonType for the Register names and csButton for the action names.
        /// A matched name from the other source still returns true, but adds nothing. For example,
        /// "phrase.moveup" from a button source adds the move command with MovePhraseDirection set
        /// to the text of (int)MoveDirection.Up.
        /// </summary>
        public override bool ConvertCommand(string line)
        {
            // A new parser is built for each line. GetCommand supplies the name used in all of the
            // comparisons below.
            Version3ScriptCommandParser P = new Version3ScriptCommandParser(line);
            String Command = P.GetCommand();
            // The converter is fetched once, before any comparison, even for names that never use
            // it.
            VSCommunicatorLib.Version3CommandConverter Converter = DisplayDocument.Application.Tools.CommandConverter;
            if (String.Compare(Command, "Phrase.RegisterSelectedPhraseButton", true) == 0)
            {
                // The first string parameter of the script line is passed on, together with the
                // button type ID and a flag. The flag is true only for the phrase button and
                // phrase list button registrations.
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButtonType)
                    Converter.RegisterCommandToButtonType(P.GetStringParameter(0), SelectedPhraseButtonType.ButtonTypeID, false);
                return true;
            }

            if (String.Compare(Command, "Phrase.RegisterPhraseButton", true) == 0)// should r equal to Phrase.RegisterPhraseDisplayer)
            {
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButtonType)
                    Converter.RegisterCommandToButtonType(P.GetStringParameter(0), "{18433AF0-F2B0-4b34-BD5A-F6BB5396F158}", true);
                return true;
            }

            if (String.Compare(Command, "Phrase.NewPhraseFromTextStorage", true) == 0)
            {
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButton)
                    Converter.AddCommand(SavePhraseFromMessageWindow.CommandID);
                return true;
            }
            
            if (String.Compare(Command, "Phrase.DeleteSelectedPhrase", true) == 0)
            {
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButton)
                    Converter.AddCommand("{57A4A496-61B7-4261-8E9D-ABACA9FCE396}");
                return true;
            }

            if (String.Compare(Command, "Phrase.SelectPhrase", true) == 0)
            {
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButton)
                    Converter.AddCommand("{1BC67AE9-D4E7-403f-BD05-99BB3449128A}");
                return true;
            }

            if (String.Compare(Command, "Phrase.MoveUp", true) == 0)
            {
                // Up and Down use the same command ID and differ only in the parameter value. The
                // direction is stored as the enum's integer text, so renumbering MoveDirection
                // would change the stored value.
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButton)
                    Converter.AddCommandWithParameter("{1BEBB4A2-58AB-4946-9112-765013775697}", "MovePhraseDirection", ((int)MoveDirection.Up).ToString());
                return true;
            }

            if (String.Compare(Command, "Phrase.MoveDown", true) == 0)
            {
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButton)
                    Converter.AddCommandWithParameter("{1BEBB4A2-58AB-4946-9112-765013775697}", "MovePhraseDirection", ((int)MoveDirection.Down).ToString());
                return true;
            }

            if (String.Compare(Command, "Phrase.ScrollUp", true) == 0)
            {
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButton)
                    Converter.AddCommandWithParameter("{B3DB1ECD-8457-4ec6-BDCD-F6DE879E709C}", "PhraseScrollDirection", ((int)MoveDirection.Up).ToString());
                return true;
            }

            if (String.Compare(Command, "Phrase.ScrollDown", true) == 0)
            {
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButton)
                    Converter.AddCommandWithParameter("{B3DB1ECD-8457-4ec6-BDCD-F6DE879E709C}", "PhraseScrollDirection", ((int)MoveDirection.Down).ToString());
                return true;
            }

            // The name is recognised, so it returns true and is treated as handled even though
            // nothing is added to the converter.
            if (String.Compare(Command, "Phrase.UpdateSelectedPhraseFromTextStorage", true) == 0)
            {
                //no need to do anything fo ra button since it automatically does the same thing
                return true;
            }

            if (String.Compare(Command, "Phrase.WriteSelectedPhraseToTextStorage", true) == 0)
            {
                //no need to do anything fo ra button since it automatically does the same thing
                return true;
            }

            // This name is accepted and dropped. A line containing it yields no command or
            // parameter.
            if (String.Compare(Command, "Phrase.SetPreviewLength", true) == 0)
            {
                //this becomes irrelevent as it is no longer a property but controlled by scaling
                return true;
            }

            if (String.Compare(Command, "Phrase.SetSelectedColor", true) == 0)
            {
                //no need to do anything fo ra button since it automatically does the same thing
                return true;
            }

            if (String.Compare(Command, "Phrase.SetSelectedBGColor", true) == 0)
            {
                //no need to do anything fo ra button since it automatically does the same thing
                return true;
            }

            if (String.Compare(Command, "Phrase.AppendSelectedPhraseToTextStorage", true) == 0)
            {
                //no need to do anything fo ra button since it automatically does the same thing
                return true;
            }

            // A single command without parameters, emitted only for a button source.
            if (String.Compare(Command, "Phrase.Configure", true) == 0)
            {
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButton)
                    Converter.AddCommand("{2D221B0B-33F7-44df-A723-F9A5AC526D22}");
                return true;
            }

            if (String.Compare(Command, "Phrase.RegisterScrollStatusButton", true) == 0)
            {
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButtonType)
                    Converter.RegisterCommandToButtonType(P.GetStringParameter(0), PhraseScrollStatusButtonType.ButtonTypeID, false);
                return true;
            }

            if (String.Compare(Command, "Phrase.ScrollSelectedUp", true) == 0)
            {
                //no need to do anything fo ra button since it automatically does the same thing
                return true;
            }

            if (String.Compare(Command, "Phrase.ScrollSelectedDown", true) == 0)
            {
                //no need to do anything fo ra button since it automatically does the same thing
                return true;
            }
            
            if (String.Compare(Command, "Phrase.SaySelectedPhrase", true) == 0)
            {
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButton)
                    Converter.AddCommand("{91954FB0-9D19-464e-A504-080B1BD1285E}");
                return true;
            }

            if (String.Compare(Command, "Phrase.RegisterPhraseListButton", true) == 0)
            {
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButtonType)
                    Converter.RegisterCommandToButtonType(P.GetStringParameter(0), PhraseListButtonType.ButtonTypeID, true);
                return true;
            }

            if (String.Compare(Command, "Phrase.RegisterPhraseListScrollStatusButton", true) == 0)
            {
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButtonType)
                    Converter.RegisterCommandToButtonType(P.GetStringParameter(0), PhraseListScrollStatusButtonType.ButtonTypeID, false);
                return true;
            }
            
            if (String.Compare(Command, "Phrase.ScrollPhraseListUp", true) == 0)
            {
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButton)
                    Converter.AddCommandWithParameter("{A5468DB7-F06A-4f25-ABD4-6AE233506519}", "PhraseListScrollDirection", ((int)MoveDirection.Up).ToString());
                return true;
            }            

            if (String.Compare(Command, "Phrase.ScrollPhraseListDown", true) == 0)
            {
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButton)
                    Converter.AddCommandWithParameter("{A5468DB7-F06A-4f25-ABD4-6AE233506519}", "PhraseListScrollDirection", ((int)MoveDirection.Down).ToString());
                return true;
            }
            
            if (String.Compare(Command, "Phrase.SelectPhraseList", true) == 0)
            {
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButton)
                    Converter.AddCommand("{288234CE-381D-4ab4-B6BA-BCA7FF630849}");
                return true;
            }
            
            if (String.Compare(Command, "Phrase.WriteSelectedPhraseListToTextStorage", true) == 0)
            {
                //no need to do anything fo ra button since it automatically does the same thing
                return true;
            }

            if (String.Compare(Command, "Phrase.DeleteSelectedPhraseList", true) == 0)
            {
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButton)
                    Converter.AddCommand("{DB92A115-6DDA-444b-A2DA-1C5D1D264663}");
                return true;
            }

            if (String.Compare(Command, "Phrase.NewPhraseListFromTextStorage", true) == 0)
            {
                //done in CreateCode since this is just keeping track oncurent phrase lsit or new phrase list as well as new phrase list from txtx strge
                return true;
            }

            if (String.Compare(Command, "Phrase.MovePhraseListUp", true) == 0)
            {
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButton)
                    Converter.AddCommandWithParameter("{54C38289-0E7C-476a-9003-C16E3CEDA7ED}", "MovePhraseListDirection", ((int)MoveDirection.Up).ToString());
                return true;
            }
            
            if (String.Compare(Command, "Phrase.MovePhraseListDown", true) == 0)
            {
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButton)
                    Converter.AddCommandWithParameter("{54C38289-0E7C-476a-9003-C16E3CEDA7ED}", "MovePhraseListDirection", ((int)MoveDirection.Down).ToString());
                return true;
            }
            
            if (String.Compare(Command, "Phrase.UpdateSelectedPhraseListFromTextStorage", true) == 0)
            {
                //done in CreateCode since this is just keeping track oncurent phrase lsit or new phrase list as well as update selected phrase list from text storae
                return true;
            }
            
            if (String.Compare(Command, "Phrase.RememberSelectedPhrase", true) == 0)
            {
                // Remember and select-remembered map to two separate commands, each added without
                // parameters.
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButton)
                    Converter.AddCommand("{330E1640-D93B-4a0a-897B-5294A7CED40F}");
                return true;
            }

            if (String.Compare(Command, "Phrase.SelectRememberedPhrase", true) == 0)
            {
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButton)
                    Converter.AddCommand("{5ABE4B99-8370-4a50-B55C-1443A89D4586}");
                return true;
            }
            
            if (String.Compare(Command, "Phrase.DeselectPhrase", true) == 0)
            {
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButton)
                    Converter.AddCommand("{09009C3A-6D86-4ab2-A522-55BC437D320F}");
                return true;
            }
            
            if (String.Compare(Command, "Phrase.NewConversationPhraseList", true) == 0)
            {
                //no need to do anything fo ra button since it automatically does the same thing
                return true;
            }

            if (String.Compare(Command, "Phrase.SayPhrase", true) == 0)
            {
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButton)
                    Converter.AddCommand("{F91DA058-27DF-4e79-B843-EE28BB614E91}");
                return true;
            }

            if (String.Compare(Command, "Phrase.WritePhrase", true) == 0)
            {
                //no need to do anything fo ra button since it automatically does the same thing
                return true;
            }

            // The selected phrase list displayer is registered with the flag set to false, like
            // the selected phrase and scroll status registrations.
            if (String.Compare(Command, "Phrase.RegisterSelectedPhraseListDisplayer", true) == 0)
            {
                if (Converter.Source == VSCommunicatorLib.CommandConverterSource.csButtonType)
                    Converter.RegisterCommandToButtonType(P.GetStringParameter(0), SelectedPhraseListButtonType.ButtonTypeID, false);
                return true;
            }
            if (String.Compare(Command, "Phrase.NewPhraseListNameToTextStorage", true) == 0)
            {                
                //no need to do anything fo ra button since it automatically does the same thing
                return true;
                
            }
            // Returning false tells the caller that no name here matched the line.
            return false;
            
        }
    }

}
