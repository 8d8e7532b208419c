using System;
using System.Windows.Forms;
using VSCommunicatorLib;
using LanriNia.Communicator.MiscellaneousPlugin.Properties;
using LanriNia.Communicator.PluginUtilities;
using System.Collections.Generic;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
    /// <summary>
    /// This is the "Go To" command.
    /// With this command the user can:
    /// - Go to a display
    /// - Go back to the previous display set
    /// - Go to a standard display
    /// - Go the next or previous page
    /// - Go to the next or previous display set
    /// - Go to the first or last page
    /// - Show or hide a popup display
    /// For more details about possible go to options see the <see cref="GoToDialog"/>
    /// </summary>
    public partial class GoToCommand : ICommand
    {
        /// <summary>
        /// An action to perform
        /// </summary>
        public enum Action
        {
            /// <summary>
            /// Go back to the previous display (supported only for the display destination type)
            /// </summary>
            back,
            /// <summary>
            /// Go to a certain display or page
            /// </summary>
            certain,
            /// <summary>
            /// Go forward (supported only for the display destination type)
            /// </summary>
            forward,
            /// <summary>
            /// Go to previous display (supported only for the page destination type)
            /// </summary>
            previous,
            /// <summary>
            /// Go to the next page (supported only for the page destination type)
            /// </summary>
            next,
            /// <summary>
            /// Go to the first page (supported only for the page destination type)
            /// </summary>
            first,
            /// <summary>
            /// Go to the last page (supported only for the page destination type)
            /// </summary>
            last,
            /// <summary>
            /// Go to a standard display (supported only for the display destination type)
            /// </summary>
            standard,
            /// <summary>
            /// Show a popup display (supported only for the popup destination type)
            /// </summary>
            show,
            /// <summary>
            /// Close the opened popup display (supported only for the popup destination type)
            /// </summary>
            close,
            /// <summary>
            /// Go to a system page set (supported only for the display destination type)
            /// </summary>
            system
        }

        /// <summary>
        /// Destinations of a "Go To" command
        /// </summary>
        public enum DestinationType
        {
            /// <summary>
            /// Display
            /// </summary>
            display,
            /// <summary>
            /// Page
            /// </summary>
            page,
            /// <summary>
            /// Popup display
            /// </summary>
            popup
        }

        /// <summary>
        /// Standard displays
        /// </summary>
        public enum StandardDisplay
        {
            /// <summary>
            /// Home display
            /// </summary>
            home,
            /// <summary>
            /// Board display
            /// </summary>
            board,
            /// <summary>
            /// Keyboard display
            /// </summary>
            keyboard,
            /// <summary>
            /// Email display
            /// </summary>
            email,
            /// <summary>
            /// SMS display
            /// </summary>
            sms,
            /// <summary>
            /// Welcome page display
            /// </summary>
            WelcomePage,
            /// <summary>
            /// View ready-mades display
            /// </summary>
            ViewReadyMades,
            /// <summary>
            /// Setup wizard display
            /// </summary>
            SetupWizard,
            /// <summary>
            /// Change user display
            /// </summary>
            ChangeUser,
            /// <summary>
            /// Startup page display
            /// </summary>
            StartupPage
        }

        /// <summary>
        /// The localized name of this command
        /// </summary>
        public string Name
        {
            get
            {
                return MiscResources.GoToText;
            }
        }

        /// <summary>
        /// Parses the command.
        /// The key parameters to the parser are:
        /// <br/>
        /// <b>GoToPage</b> - action
        /// <br/>
        /// <b>GoToPOPUP</b> - action
        /// <br/>
        /// <b>Html</b> - destination
        /// <br/>
        /// <b>Display</b> - destination
        /// <br/>
        /// <b>Page</b> - destination
        /// </summary>
        /// <param name="reader">The source for the parser</param>
        /// <returns>The commands array that describes this command</returns>
        public CommandInstance[] ReadCommands(ScriptReader reader)
        {
            // Parses one "GoToPage" or "GoToPOPUP" command into a single CommandInstance whose
            // parameters are plain strings keyed by name; any other keyword throws.
            CommandInstance response = new CommandInstance();
            // PeekNextWord does not consume the keyword, so the error message below can still show
            // it.
            if (reader.PeekNextWord().Equals("GoToPage"))
            {
                response.Parameters = new Dictionary<string, string>();
                reader.ReadWord();
                // The word after the keyword is consumed only when it is "clear".
                // Only "clear", in any letter case, gives "true"; any other word gives "false".
                response.Parameters["navigationClear"] = reader.PeekNextWord().ToLower() == "clear"? "true" : "false";
                if (response.Parameters["navigationClear"] == "true") reader.ReadWord();

                // A non-empty string here means a page inside the named file and is followed by an
                // action word. An empty string means a destination type word follows instead.
                string fileName = reader.ReadString();
                if (fileName != string.Empty)
                {

                    response.Parameters["destination"] = DestinationType.page.ToString().ToLower();
                    response.Parameters["fileName"] = fileName;
                    // Action words are matched case-sensitively against the lower-case enum names.
                    string action = reader.ReadWord();
                    switch (action)
                    {
                        case "certain":
                            response.Parameters["action"] = action;
                            // Only "certain" carries a start page word and an immediacy flag after
                            // it.
                            response.Parameters["startPage"] = reader.ReadWord();
                            response.Parameters["immidiate"] = reader.ReadBoolean()? "true":"false";
                            break;
                        case "back":
                        case "forward":
                        case "previous":
                        case "next":
                        case "first":
                        case "last":
                            response.Parameters["action"] = action;
                            break;
                        // Unknown actions, including "standard", "system", "show" and "close", are
                        // rejected in the page form.
                        default:
                            throw new ScriptException("GoTo", "Unexpected action: " + action);
                    }
                }
                else
                {
                    // The destination word must be exactly "display" or "page", the lower-cased
                    // enum names.
                    string destinationType = reader.ReadWord();
                    if (destinationType == DestinationType.display.ToString().ToLower())
                    {
                        response.Parameters["destination"] = DestinationType.display.ToString().ToLower();
                        response.Parameters["html"] = reader.ReadString();
                    }
                    else if(destinationType == DestinationType.page.ToString().ToLower())
                    {
                        response.Parameters["destination"] = DestinationType.page.ToString().ToLower();
                        // This form has no action word, so the action is fixed to "certain".
                        response.Parameters["action"] = Action.certain.ToString();
                        // Here the start page is read as a string, while the file-based form above
                        // reads it as a word.
                        response.Parameters["startPage"] = reader.ReadString();
                        response.Parameters["immidiate"] = reader.ReadBoolean() ? "true" : "false";
                    }
                    else
                    {
                        throw new ScriptException("GoTo", "Unexpected destination type: " + destinationType);
                    }
                }
            }
            else if(reader.PeekNextWord().Equals("GoToPOPUP"))
            {
                // Unlike GoToPage, the popup file name comes before the optional "clear" word.
                reader.ReadWord();
                string fileName = reader.ReadString();
                response.Parameters = new Dictionary<string, string>();
                response.Parameters["navigationClear"] = reader.PeekNextWord().ToLower() == "clear" ? "true" : "false";
                if (response.Parameters["navigationClear"] == "true") reader.ReadWord();
                response.Parameters["destination"] = DestinationType.popup.ToString().ToLower();
                response.Parameters["fileName"] = fileName;
                string action = reader.ReadWord();
                // "show" reads start page, show-on-top and run-end in this order. Modify writes
                // them back in the same order, so the two must change together.
                if (action == Action.show.ToString().ToLower())
                {
                    response.Parameters["action"] = action;
                    response.Parameters["startPage"] = reader.ReadString();
                    response.Parameters["showOnTop"] = reader.ReadBoolean()? "true":"false";
                    response.Parameters["runEnd"] = reader.ReadBoolean()? "true":"false";
                }
                else if (action == Action.close.ToString().ToLower())
                {
                    response.Parameters["action"] = action;
                }
                else
                {
                    throw new ScriptException("GoTo", "Unexpected action: " + action);
                }
            }
            else
            {
                // The word is only peeked, so the reader has not advanced past it.
                throw new ScriptException("GoTo", "Unexpected command: " + reader.PeekNextWord());
            }
            return new CommandInstance[] { response };
        }

        /// <summary>
        /// Performs any tasks necessary to add (persist) a newly created command into the scripting
        /// file, as appropriate. This method may call "Modify" if needed.
        /// </summary>
        /// <param name="cmd">The CommandInstance to link in to the scripting file</param>
        /// <param name="script">The target for the newly created command</param>
        /// <param name="document">The document in which we are editing</param>
        public void LinkInCommand(CommandInstance cmd, IScript script, DisplayDocument document)
        {
            // A placeholder of one space is added at the active page's button index. The returned
            // script index is stashed so Modify can replace that same line.
            int index = script.Add(" ", ((IDynamicButtonData)document.Display.ActivePage.DynamicButtonData).Index);
            cmd.StashPut("file", document.FileName);
            cmd.StashPut("index", index.ToString());

            bool navigationClear = false;
            // A missing or unparsable value gives false. Boolean.TryParse accepts "true" in any
            // letter case.
            navigationClear = Boolean.TryParse(cmd.GetParameter("navigationClear"),out navigationClear) && navigationClear;
            cmd.StashPut("navigationClear", navigationClear.ToString());

            // Modify writes the real command text over the placeholder added above.
            Modify(cmd, script);
        }

        /// <summary>
        /// Updates an existing command by searching the current DisplayDocument
        /// for the DynamicButtonData with an Index that matches the one stored
        /// in the CommandInstance's stash. This method then updates the Script
        /// property of the matching DynamicButtonData to match the value stored in
        /// the cmd.
        /// </summary>
        /// <param name="cmd">The command instance to use to update the script</param>
        /// <param name="document">The DisplayDocument in which to find the target line of script to modify</param>
        public void ModifyCommand(CommandInstance cmd, DisplayDocument document)
        {
            // If no button matches the stashed index, nothing is written and no error is raised.
            IDynamicButtonData dynamicButtonData = FindButtonData(document.Display, cmd);
            if (dynamicButtonData != null)
            {
                cmd.StashPut("file", document.FileName);
                Modify(cmd, (IScript) dynamicButtonData.Script);
            }
        }

        private void Modify(CommandInstance cmd, IScript script) 
        {
            // The switch key joins destination and action, for example "page/certain" or
            // "popup/close".
            string t = (cmd.GetParameter("destination")+"/"+cmd.GetParameter("action"));
            switch (t)
            {
                case "page/certain":
                    // With a file name, the file name, the action word and the start page word are
                    // written; without one, an empty string, the "page" word and the start page
                    // string. The immediacy flag follows as "true" or "false".
                    script.ReplaceWithPartialCommandString(cmd.StashGet("index"),
                        ((cmd.GetParameter("navigationClear") == "true")? "GoToPage clear ":"GoToPage ")
                         + (string.IsNullOrEmpty(cmd.GetParameter("fileName"))
                         ? ScriptWriter.ToScript(string.Empty) + " " + DestinationType.page.ToString().ToLower() + " " + ScriptWriter.ToScript(cmd.GetParameter("startPage"))
                         : ScriptWriter.ToScript(cmd.GetParameter("fileName")) + " " + Action.certain.ToString() + " " + cmd.GetParameter("startPage"))
                         + " " + (cmd.GetParameter("immidiate") == "true" ? "true" : "false"));
                    break;
                case "popup/show": 
                case "popup/close": 
                    // "close" writes only the file name and the action, followed by a trailing
                    // space. "show" adds the start page and two "true"/"false" flags.
                    script.ReplaceWithPartialCommandString(cmd.StashGet("index"),
                        ((cmd.GetParameter("navigationClear") == "true") ? "GoToPOPUP clear " : "GoToPOPUP ")
                         + ScriptWriter.ToScript(cmd.GetParameter("fileName")) + " " + cmd.GetParameter("action")
                         + " " + (cmd.GetParameter("action")==Action.show.ToString().ToLower()
                         ? (ScriptWriter.ToScript(cmd.GetParameter("startPage")) + " " 
                         + (cmd.GetParameter("showOnTop")=="true"?"true" : "false") + " "
                         + (cmd.GetParameter("runEnd") == "true" ? "true" : "false")) : ""));
                    break;
                case "page/back":
                case "page/next":
                case "page/previous":
                case "page/first":
                case "page/last":
                    // These actions write the file name and the action word with no start page.
                    script.ReplaceWithPartialCommandString(cmd.StashGet("index"),
                        ((cmd.GetParameter("navigationClear") == "true") ? "GoToPage clear " : "GoToPage ")
                        + ScriptWriter.ToScript(cmd.GetParameter("fileName")) + " " + cmd.GetParameter("action"));
                    break;
                case "display/certain":
                    // An empty string and the "display" word come before the html value.
                    script.ReplaceWithPartialCommandString(cmd.StashGet("index"),
                        ((cmd.GetParameter("navigationClear") == "true") ? "GoToPage clear " : "GoToPage ")
                        + ScriptWriter.ToScript(string.Empty) + " " + DestinationType.display.ToString().ToLower() + " "
                        + ScriptWriter.ToScript(cmd.GetParameter("html")));
                    break;
                // Every other pair, such as "display/standard", "display/system" or
                // "page/forward", reaches this branch and throws.
                default:
                    throw new ScriptException("GoTo", "Cannot write command for the destination type: " + cmd.GetParameter("destination") + " and for the action: " + cmd.GetParameter("action"));
            }
            
        }

        /// <summary>
        /// Converts [standard] into the appropriate enum
        /// </summary>
        /// <param name="val">standard</param>
        /// <returns>appropriate enum</returns>
        public static StandardDisplay ParseStandardDisplay(string val)
        {
            // Matching is case-sensitive and uses the exact enum member spelling, so "Home"
            // throws.
            switch (val)
            {
                case "home":
                    return StandardDisplay.home;
                case "board":
                    return StandardDisplay.board;
                case "keyboard":
                    return StandardDisplay.keyboard;
                case "email":
                    return StandardDisplay.email;
                case "sms":
                    return StandardDisplay.sms;
                case "WelcomePage":
                    return StandardDisplay.WelcomePage;
                case "ViewReadyMades":
                    return StandardDisplay.ViewReadyMades;
                case "SetupWizard":
                    return StandardDisplay.SetupWizard;
                case "ChangeUser":
                    return StandardDisplay.ChangeUser;
                case "StartupPage":
                    return StandardDisplay.StartupPage;
                default:
                    throw new ScriptException("Go To", "Unexpected standard display: " + val);
            }
        }
    }
}
