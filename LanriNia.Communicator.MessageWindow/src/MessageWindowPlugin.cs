/*
 * Registers this plugin's commands, button types and templates, tracks the host's active message
 * window, and turns older "TextStorage." script lines into the command-and-parameter form the
 * converter builds. The constructor fills the inherited Commands, ButtonTypes and Templates lists,
 * then points each command and button type back at this instance. Those commands and button types
 * can then reach the helper and the cached window through it. SetDisplayDocument and Notify keep
 * the cached active window and the helper's IME handler in step with the display document the host
 * supplies. ConvertCommand is a long chain of case-insensitive name checks. Each recognised name
 * writes output through the host's command converter, mostly only for one converter source, and
 * returns true.
 */
using System;
using System.Windows.Forms;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MessageWindow.Properties;

namespace LanriNia.Communicator.MessageWindow
{
    /// <summary>
    /// The constructor assigns this instance as both Plugin and Document of every command and
    /// button type, so it serves in both roles.
    /// </summary>
    public class MessageWindowPlugin : PluginClass 
    {
        /// <summary>
        /// CapsLock and Shift are static, so one value is shared by every instance in the process;
        /// nothing in this class reads or changes them.
        /// </summary>
        public static bool CapsLock;
        public static bool Shift;
        /// <summary>
        /// Created once in the constructor with a reference back to this plugin; it receives its
        /// IME handler later, from SetDisplayDocument.
        /// </summary>
        readonly MessageWindowHelper _messageWindowHelper;
        /// <summary>
        /// Cached active message window. It is null until a non-null display document is set,
        /// refreshed on each MessageWindowChange notification, and set back to null when the
        /// display document is removed.
        /// </summary>
        private VSCommunicatorLib.MessageWindow _activeMessageWidnow;        
        public MessageWindowPlugin()
        {            
            ID = "{E46101DE-4E18-46f8-8C99-737767C9437B}";
            Name = MessageWindowResource.PluginName;
            Description = MessageWindowResource.PuginDescription;
            _activeMessageWidnow = null;
            // Built before any command exists, so it holds only the plugin reference until
            // SetDisplayDocument hands it an IME handler.
            _messageWindowHelper = new MessageWindowHelper(this);

            //commands       
            Commands.Add(new WriteCommand());
            Commands.Add(new ClearCommand());
            Commands.Add(new BackspaceCommand());
            Commands.Add(new BackspaceWordCommand());
            Commands.Add(new DeleteCommand());
            Commands.Add(new DeleteLineCommand());
            Commands.Add(new MoveCommand());
            Commands.Add(new SelectCommand());
            Commands.Add(new SpeakMessageWindow());
            Commands.Add(new ScrollMessageWindowCommand());
            Commands.Add(new CopyMessageWindowTextCommand());
            Commands.Add(new PasteMessageWindowComand());
            Commands.Add(new CutAction());
            Commands.Add(new OpenTextFileCommand());
            Commands.Add(new SaveMessageWindowTextToFileCommand());
            Commands.Add(new MessageWindowSendTextCommand());
            Commands.Add(new PrintMessageWindowTextCommand());
            Commands.Add(new PreserveMessageCommand());
            Commands.Add(new PlayMessageWindowTextCommand());
            Commands.Add(new ChangeCharacterCaseCommand());
            Commands.Add(new SetActiveMessageWindowCommand());
            Commands.Add(new SetActiveMessageWindowFortSizeAction());
            Commands.Add(new UndoAction());
            Commands.Add(new RedoAction());
            Commands.Add(new SetMessageWindowPictureSizeAction());
            // Any command added after the wiring loop below would be left without Plugin and
            // Document, so new commands belong above it.
            Commands.Add(new PlaySoundFilesCommand());
            
            // The foreach casts each element to PluginCommandClass<MessageWindowPlugin>, so every
            // object added to Commands must derive from that type or the loop throws
            // InvalidCastException.
            foreach (PluginCommandClass<MessageWindowPlugin> command in Commands)
            {
                // Plugin and Document are set to this same object, which is how commands reach
                // ActiveMessageWindow and MessageWindowHelper.
                command.Plugin = this;
                command.Document = this;
            }

            //buttons            
            ButtonTypes.Add(new MessageWindowButtonType());
            ButtonTypes.Add(new CapsLockOnOffButtonType());
            ButtonTypes.Add(new ShiftOnOffButtonType());
            // Same cast rule as for commands: every entry in ButtonTypes must be a
            // PluginButtonTypeClass<MessageWindowPlugin> or the loop throws.
            foreach (PluginButtonTypeClass<MessageWindowPlugin> buttonType in ButtonTypes)
            {
                buttonType.Plugin = this;
                buttonType.Document = this;
            }

            //templates
            Templates.Add(new TextAndSymbolTemplate());
            // Unlike commands and button types, templates get no Plugin or Document wiring here.
            Templates.Add(new PureTextTemplate());
            Templates.Add(new SpeakContentTemplate());
            Templates.Add(new WriteTemplate());
        }

        /// <summary>
        /// Returns the single helper made in the constructor; the field is readonly, so this
        /// reference never changes.
        /// </summary>
        public MessageWindowHelper MessageWindowHelper
        {
            get { return _messageWindowHelper; }
        }

        /// <summary>
        /// The base call comes first, so the inherited DisplayDocument is updated before anything
        /// else runs. A non-null document supplies both the active window and the IME handler. A
        /// null one clears both, so afterwards ActiveMessageWindow returns null and the helper has
        /// no IME handler.
        /// </summary>
        public override void SetDisplayDocument(DisplayDocument displayDocument)
        {
            base.SetDisplayDocument(displayDocument);
            if (displayDocument != null)
            {
                // Read once here; later switches of the active window reach this field only
                // through Notify.
                _activeMessageWidnow = displayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow;
                _messageWindowHelper.SetImehandler(displayDocument.Application.Tools.ImeHandler);
            } else
            {
                _activeMessageWidnow = null;
                _messageWindowHelper.SetImehandler(null);
            }                
        }

        /// <summary>
        /// Returns the cached field rather than asking the collection, so it reflects the last
        /// SetDisplayDocument call or MessageWindowChange notification and may be null.
        /// </summary>
        public VSCommunicatorLib.MessageWindow ActiveMessageWindow
        {
            get { return _activeMessageWidnow; }
        }

        /// <summary>
        /// Only MessageWindowChange is handled; every other notify ID and the extra information are
        /// ignored. It reads through DisplayDocument, so it relies on a display document having
        /// been set.
        /// </summary>
        public override void Notify(int notifyID, string extraInformation)
        {
            if (notifyID == (int)NotifyConstants.MessageWindowChange)
            {
                _activeMessageWidnow = DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow;
                // This button type ID is the one ConvertCommand's RegisterStorageDisplayer branch
                // registers buttons to, so buttons registered there are updated after the active
                // window changes.
                DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType("{7164FB63-6792-45ce-AC06-0FF66AA8A336}");
            }
        }
       
        /// <summary>
        /// Matches the command name with String.Compare and ignoreCase true, so "textstorage.clear"
        /// matches "TextStorage.Clear". A recognised name returns true even when the converter
        /// source is not the one its branch writes for. In that case the line is consumed with no
        /// output. Only an unknown name reaches the final return false.
        /// </summary>
        public override bool ConvertCommand(string line)
        {
            // A new parser is made for each line, so no parse state carries from one call to the
            // next.
            Version3ScriptCommandParser parser = new Version3ScriptCommandParser(line);
            string command = parser.GetCommand();
            // In every branch that adds parameters, the AddParameter calls directly follow the
            // AddCommand call they go with, so keep that order when editing a branch.
            Version3CommandConverter converter = DisplayDocument.Application.Tools.CommandConverter;

            if (String.Compare(command, "TextStorage.RegisterStorageDisplayer", true) == 0)
            {
                // Registration happens only for script-source lines; a button-standalone line with
                // this name is accepted but writes nothing.
                if (converter.Source == CommandConverterSource.csScript)
                {
                    converter.RegisterCommandToButtonType(parser.GetStringParameter(0), "{7164FB63-6792-45ce-AC06-0FF66AA8A336}", false);
                    string connectMessageWindowName = parser.GetParameter(1);
                    // A non-empty name other than "0" links the button to that message window. For
                    // example, a second parameter of Notes yields connectionType 2 and ConnecteTo
                    // Notes. Both "0" and an empty value give connectionType 0 and no ConnecteTo
                    // property.
                    if (!connectMessageWindowName.Equals("") && !connectMessageWindowName.Equals("0"))
                    {
                        converter.AddPropertyToButton(parser.GetStringParameter(0), "connectionType", "2");
                        converter.AddPropertyToButton(parser.GetStringParameter(0), "ConnecteTo", connectMessageWindowName);
                    }
                    else if (connectMessageWindowName.Equals("0"))
                    {
                        converter.AddPropertyToButton(parser.GetStringParameter(0), "connectionType", "0");
                    }
                    else
                    {
                        converter.AddPropertyToButton(parser.GetStringParameter(0), "connectionType", "0");
                    }
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.WriteText", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    string writeText = parser.GetStringParameter(0);

                    converter.AddCommand("{BE37193B-F793-4b0c-ADDD-36F4B2D53910}");
                    // A single space is special-cased as WriteTextContent 3 with no CustomText.
                    // Any other text, including an empty string, becomes WriteTextContent 1 with
                    // the text in CustomText and SoundContent 1.
                    if (writeText.Equals(" "))
                    {
                        converter.AddParameter("WriteTextContent", "3");
                    }
                    else
                    {
                        converter.AddParameter("WriteTextContent", "1");
                        converter.AddParameter("CustomText", writeText);
                        converter.AddParameter("SoundContent", "1");
                    }
                    // bool.ToString yields "True", so WriteTextOnly is stored as that text in both
                    // cases.
                    converter.AddParameter("WriteTextOnly", true.ToString());
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.WriteButtonText", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    // Uses the same command ID and WriteTextContent 0 as WritePictureButton; the
                    // two differ only in WriteTextOnly, True here and False there.
                    converter.AddCommandWithParameter("{BE37193B-F793-4b0c-ADDD-36F4B2D53910}", "WriteTextContent", "0");
                    converter.AddParameter("WriteTextOnly", true.ToString());
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.WritePictureButton", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{BE37193B-F793-4b0c-ADDD-36F4B2D53910}", "WriteTextContent", "0");
                    converter.AddParameter("WriteTextOnly", false.ToString());
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.Enter", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    // Same write command with WriteTextContent 2; unlike the other write branches
                    // it adds no WriteTextOnly.
                    converter.AddCommandWithParameter("{BE37193B-F793-4b0c-ADDD-36F4B2D53910}", "WriteTextContent", "2");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.Clear", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommand("{CF7D1C0D-F3B8-41d1-AA24-A99701DBD3E1}");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.Backspace", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommand("{2998A07E-CC83-4337-BCD5-E4D14FFA6630}");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.BackspaceWord", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommand("{32705320-6C26-4e68-874E-A333428BD3D8}");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.SayText", true) == 0)
            {
                // Written for any converter source, unlike most branches. WaitUntilFinished is
                // added only when the first parameter equals "True" exactly; string.Equals is
                // ordinal and case-sensitive, so "true" or an empty value adds nothing.
                converter.AddCommand("{A6064821-EAE2-4c63-806D-A35B8552A7E0}");
                string param = parser.GetParameter(0);
                if (param.Equals("True"))
                {
                    converter.AddParameter("WaitUntilFinished", true.ToString());
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.SaySelectedText", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    // SaySelectedText, ReadParagraph and ReadSentence reuse SayText's command ID
                    // with SayType 5, 2 and 1; SayText itself adds no SayType.
                    converter.AddCommand("{A6064821-EAE2-4c63-806D-A35B8552A7E0}");
                    converter.AddParameter("SayType", "5");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.ReadParagraph", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommand("{A6064821-EAE2-4c63-806D-A35B8552A7E0}");
                    converter.AddParameter("SayType", "2");
                    // Same exact-"True" check as SayText; ReadSentence below repeats it.
                    string param = parser.GetParameter(0);
                    if (param.Equals("True"))
                    {
                        converter.AddParameter("WaitUntilFinished", true.ToString());
                    }
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.ReadSentence", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommand("{A6064821-EAE2-4c63-806D-A35B8552A7E0}");
                    converter.AddParameter("SayType", "1");
                    string param = parser.GetParameter(0);
                    if (param.Equals("True"))
                    {
                        converter.AddParameter("WaitUntilFinished", true.ToString());
                    }
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.PrintText", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommand("{8CB195BF-7AC4-43a5-8975-6FA77D04F4F2}");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.SendText", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommand("{87112586-A19B-4d12-87C3-87112D955B71}");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.PlayText", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommand("{EA8B2605-EAB3-4b2c-A0F5-43A1CAD4005E}");

                    // The two parameters give three cases. With no first parameter, only revert
                    // True is added. With a first but no second, wait True and revert True are
                    // added, and the first parameter's own value is not used. With both, wait and
                    // revert take the first and second values verbatim, for example "False" and
                    // "True".
                    string parameter = parser.GetParameter(0);
                    if (parameter.Equals(""))
                    {
                        converter.AddParameter("revert", true.ToString());
                    }
                    if (!parameter.Equals(""))
                    {
                        // The second parameter is read only when the first is non-empty.
                        string restParameter= parser.GetParameter(1);
                        if (!parameter.Equals("") && restParameter.Equals(""))
                        {
                            converter.AddParameter("wait", true.ToString());
                            converter.AddParameter("revert", true.ToString());
                        }
                        else if (!parameter.Equals("") && !restParameter.Equals(""))
                        {
                            converter.AddParameter("wait", parameter);
                            converter.AddParameter("revert", restParameter);
                        }
                    }
                }
                return true;
            } else if (String.Compare(command, "TextStorage.SetStorageLocation", true) == 0) {
                // Written for any converter source. connectProperty is always True and customName
                // is the first parameter as parsed, which may be empty.
                converter.AddCommand("{A23E2D97-C185-4c5c-AD12-29C15E4FC073}");
                string storageName = parser.GetParameter(0);
                converter.AddParameter("connectProperty", true.ToString());
                converter.AddParameter("customName", storageName);
                return true;
            }
            else if (String.Compare(command, "TextStorage.OpenTextFile", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    // The file name goes through as the parser returns it; nothing here checks it.
                    converter.AddCommandWithParameter("{C5834B3B-1B46-489f-820D-1B16F2F578AB}", "fileName", parser.GetStringParameter(0));
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.SaveTextFile", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{F6814DC6-2EB1-4117-84FD-20839862F218}", "fileName", parser.GetStringParameter(0));
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.ScrollUp", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    // ScrollUp and ScrollDown share one command ID, with ScrollDirection 0 for up
                    // and 1 for down.
                    converter.AddCommandWithParameter("{FE493FA1-3943-403c-A287-0AC6624F3DD7}", "ScrollDirection", "0");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.ScrollDown", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{FE493FA1-3943-403c-A287-0AC6624F3DD7}", "ScrollDirection", "1");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.Copy", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommand("{41E3BEEF-0D27-4aac-A5F7-E4A3F0B60A05}");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.Paste", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommand("{FC84C1A3-1304-4727-A9AC-F13AA8A861D7}");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.MoveLeft", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    // Every Move branch shares one command ID and differs only in MoveDirection:
                    // Left 0, Right 1, Up 2, Down 3, WordLeft 4, WordRight 5, line start 6, line
                    // end 7, start 8, end 9, ParagraphDown 12, ParagraphUp 13, SentenceLeft 14,
                    // SentenceRight 15.
                    converter.AddCommandWithParameter("{B6E0FC4C-AB8B-487c-B106-2EEC6B2212E5}", "MoveDirection", "0");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.MoveRight", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{B6E0FC4C-AB8B-487c-B106-2EEC6B2212E5}", "MoveDirection", "1");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.MoveUp", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{B6E0FC4C-AB8B-487c-B106-2EEC6B2212E5}", "MoveDirection", "2");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.MoveDown", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{B6E0FC4C-AB8B-487c-B106-2EEC6B2212E5}", "MoveDirection", "3");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.MoveWordLeft", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{B6E0FC4C-AB8B-487c-B106-2EEC6B2212E5}", "MoveDirection", "4");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.MoveWordRight", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{B6E0FC4C-AB8B-487c-B106-2EEC6B2212E5}", "MoveDirection", "5");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.MoveToStartOfLine", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{B6E0FC4C-AB8B-487c-B106-2EEC6B2212E5}", "MoveDirection", "6");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.MoveToEndOfLine", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{B6E0FC4C-AB8B-487c-B106-2EEC6B2212E5}", "MoveDirection", "7");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.MoveToStart", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{B6E0FC4C-AB8B-487c-B106-2EEC6B2212E5}", "MoveDirection", "8");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.MoveToEnd", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{B6E0FC4C-AB8B-487c-B106-2EEC6B2212E5}", "MoveDirection", "9");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.MoveParagraphDown", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{B6E0FC4C-AB8B-487c-B106-2EEC6B2212E5}", "MoveDirection", "12");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.MoveParagraphUp", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{B6E0FC4C-AB8B-487c-B106-2EEC6B2212E5}", "MoveDirection", "13");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.MoveSentenceLeft", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{B6E0FC4C-AB8B-487c-B106-2EEC6B2212E5}", "MoveDirection", "14");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.MoveSentenceRight", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{B6E0FC4C-AB8B-487c-B106-2EEC6B2212E5}", "MoveDirection", "15");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.SelectAll", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    // Select branches share one command ID and differ in SelectDirection: All 12,
                    // Left 0, Right 1, WordLeft 4, WordRight 5, SentenceRight 16, SentenceLeft 15,
                    // ToStart 8, ToEnd 9, ParagraphUp 14, ParagraphDown 13. Some names carry a
                    // different number than their Move counterparts, so take values from the
                    // matching Select branch.
                    converter.AddCommandWithParameter("{2BF1B2C2-22D5-4334-924F-A5763D10C509}", "SelectDirection", "12");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.SelectLeft", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{2BF1B2C2-22D5-4334-924F-A5763D10C509}", "SelectDirection", "0");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.SelectRight", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{2BF1B2C2-22D5-4334-924F-A5763D10C509}", "SelectDirection", "1");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.SelectWordLeft", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{2BF1B2C2-22D5-4334-924F-A5763D10C509}", "SelectDirection", "4");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.SelectWordRight", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{2BF1B2C2-22D5-4334-924F-A5763D10C509}", "SelectDirection", "5");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.SelectSentenceRight", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{2BF1B2C2-22D5-4334-924F-A5763D10C509}", "SelectDirection", "16");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.SelectSentenceLeft", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{2BF1B2C2-22D5-4334-924F-A5763D10C509}", "SelectDirection", "15");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.SelectToStart", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{2BF1B2C2-22D5-4334-924F-A5763D10C509}", "SelectDirection", "8");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.SelectToEnd", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{2BF1B2C2-22D5-4334-924F-A5763D10C509}", "SelectDirection", "9");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.SelectParagraphUp", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{2BF1B2C2-22D5-4334-924F-A5763D10C509}", "SelectDirection", "14");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.SelectParagraphDown", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommandWithParameter("{2BF1B2C2-22D5-4334-924F-A5763D10C509}", "SelectDirection", "13");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.Delete", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommand("{3B3BD42E-E1B6-4a2a-BE68-EDB977C7523F}");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.PreserveMessage", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommand("{FFDB1707-3FB4-4457-A4FE-58A35E99D606}");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.CapsLockOff", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    // CapsLockOff, CapsLockOn, Shift and ToggleCapsLock all write the same command
                    // ID and differ only in caseProperty: 2, 1, 0 and 3 respectively.
                    converter.AddCommand("{0F853EB4-5C03-4d52-B98A-50CA51D1D3E6}");
                    converter.AddParameter("caseProperty", "2");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.CapsLockOn", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommand("{0F853EB4-5C03-4d52-B98A-50CA51D1D3E6}");
                    converter.AddParameter("caseProperty", "1");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.RegisterCapsLockOnObject", true) == 0)
            {
                // Like RegisterStorageDisplayer, this registration and RegisterShiftOnObject act
                // only on script-source lines and tie the named button to a fixed button type ID.
                if (converter.Source == CommandConverterSource.csScript)
                {
                    converter.RegisterCommandToButtonType(parser.GetStringParameter(0), "{24876EC1-B55A-46c7-B4AC-71C60F612869}", false);
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.RegisterShiftOnObject", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csScript)
                {
                    converter.RegisterCommandToButtonType(parser.GetStringParameter(0), "{25E6F23A-9AA2-43d7-B16C-31810F5A344C}", false);
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.Shift", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommand("{0F853EB4-5C03-4d52-B98A-50CA51D1D3E6}");
                    converter.AddParameter("caseProperty", "0");
                }
                return true;
            }
            else if (String.Compare(command, "TextStorage.ToggleCapsLock", true) == 0)
            {
                if (converter.Source == CommandConverterSource.csButtonStandalone)
                {
                    converter.AddCommand("{0F853EB4-5C03-4d52-B98A-50CA51D1D3E6}");
                    converter.AddParameter("caseProperty", "3");
                }
                return true;
            }
            else if (String.Compare(command, "SDproCutAction", true) == 0)
            {
                // Matched without the TextStorage prefix and written for any converter source.
                converter.AddCommand("{DBD268C3-CDED-444f-A3A9-F9D7CFBA7E73}");
                return true;
            }           

            // Reached only when no name matched, telling the caller this plugin did not handle the
            // line.
            return false;
        }

    }
}
