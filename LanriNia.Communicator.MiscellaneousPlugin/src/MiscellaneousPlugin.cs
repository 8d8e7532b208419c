/*
 * Registers this plugin's commands, button types and two custom actions in the constructor, giving
 * every command and button type a reference back to the plugin as both its Plugin and its
 * Document. Keeps an in-memory list of named bookmarks that the bookmark methods look up, add or
 * overwrite, and remove by exact name. A lazily created WinForms timer with a one-minute interval,
 * while running, refreshes the four battery status button types and then the window on each tick;
 * Notify stops it when Communicator is closing. ConvertCommand matches a version 3 script command
 * name without regard to case and writes the equivalent command ID and named parameters into the
 * application's shared command converter, returning false when it does not recognise the name.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.MiscellaneousPlugin.CustomActions;
using LanriNia.Communicator.MiscellaneousPlugin.BatteryStatus;
using LanriNia.Communicator.DeviceAccess.CustomActions;
using LanriNia.Communicator.MiscellaneousPlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
    /// <summary>
    /// Plugin that contains miscellaneous Communicator commands.
    /// </summary>
    public class MiscellaneousPlugin : PluginClass
    {
        #region Private Members

        /// <summary>
        /// The timer that is used to update the battery status if that button type is in use
        /// </summary>
        private Timer _batteryStatusUpdateTimer;

        /// <summary>
        /// Bookmarks in insertion order, searched linearly with case-sensitive ordinal string
        /// equality. Within this class only AddBookmark adds to the list, and it overwrites an
        /// existing entry of the same name instead of appending, so each name appears at most once.
        /// </summary>
        private readonly List<Bookmark> _bookmarkCollection = new List<Bookmark>();
        /// <summary>
        /// Holds the custom actions registered in the constructor; each action receives the plugin
        /// through its own constructor rather than through property assignment.
        /// </summary>
        private readonly CustomActionsHelper _customActionsHelper = new CustomActionsHelper();

        #endregion // Private Members

        #region Constructors

        /// <summary>
        /// Constructor for the MiscellaneousPlugin class.
        /// </summary>
        public MiscellaneousPlugin()
        {
            // Fixed identifier string for the plugin; the display name and description come from
            // the resource class.
            ID = "{A23DF46A-482B-4839-A717-B744C3D271DB}";
            Name = MiscResources.MiscellaneousPluginName;
            Description = MiscResources.PluginDescription;

            #region Add Commands

            // Commands only receive their Plugin and Document references in the loop below, so
            // nothing in a command's constructor can use them yet.
            Commands.Add(new GoToCommand());
            Commands.Add(new EnterEditModeCommand());
            Commands.Add(new RunMacroAction());
            Commands.Add(new CreateNewPageSetCommand());
            Commands.Add(new OpenPageSetCommand());
            Commands.Add(new OpenHelpFileCommand());
            Commands.Add(new OpenPrintedManualCommand());
            Commands.Add(new SetBookmark());
            Commands.Add(new GoToBookmark());
            Commands.Add(new ClearBookmark());
            Commands.Add(new CopyTextCommand());
            Commands.Add(new DelayCommand());
            Commands.Add(new PrintDisplayCommand());
            Commands.Add(new PrintPageCommand());
            Commands.Add(new RefreshCommand());
            Commands.Add(new SetObjectVisibleCommand());
            Commands.Add(new SetDefaultPrinterCommand());
            Commands.Add(new TriggerButtonAction());

            // The explicit element type makes foreach cast each entry, so anything added to
            // Commands that is not a PluginCommandClass<MiscellaneousPlugin> throws
            // InvalidCastException here. Document is set to the plugin as well, which is how
            // commands such as CreateNewPageSetCommand reach
            // Document.DisplayDocument.Application.Dialogs.
            foreach (PluginCommandClass<MiscellaneousPlugin> aCommand in Commands)
            {
                aCommand.Plugin = this;
                aCommand.Document = this;
            }

            #endregion // Add Commands

            #region Add Button Types

            // These four button types are the same ones whose IDs the timer tick handler updates,
            // so a new battery button type has to be added in both places to be refreshed.
            ButtonTypes.Add(new BatteryStatusTextButton());
            ButtonTypes.Add(new Battery1StatusColumnButton());
            ButtonTypes.Add(new Battery2StatusColumnButton());
            ButtonTypes.Add(new BatteryStatusVisibilityButton());

            // Same casting rule as for commands: every button type must derive from
            // PluginButtonTypeClass<MiscellaneousPlugin> or the cast fails.
            foreach (PluginButtonTypeClass<MiscellaneousPlugin> aButtonType in ButtonTypes)
            {
                aButtonType.Plugin = this;
                aButtonType.Document = this;
            }

            #endregion // Add Button Types

            #region Custom Actions

            // Registration happens at construction, before the plugin has been given any display
            // document.
            _customActionsHelper.RegisterCustomAction(new GoHomeCustomAction(this));
            _customActionsHelper.RegisterCustomAction(new ChangeUserCustomAction(this));
            
            #endregion // Custom Actions
        }

        #endregion // Constructors

        #region Private Methods

        /// <summary>
        /// Called whenever the update timer ticks. This will update the battery status buttons.
        /// </summary>
        private void BatteryStatusUpdateTimerElapsed(object sender, EventArgs e)
        {
            // Asks the application's button type handler to update every button of each battery
            // type by its type ID, then refreshes the window once after all four updates so one
            // redraw shows the new values.
            ButtonTypeHandler aButtonTypeHandler = DisplayDocument.Application.Tools.ButtonTypeHandler;
            aButtonTypeHandler.UpdateButtonsByType(BatteryStatusTextButton.ButtonTypeID);
            aButtonTypeHandler.UpdateButtonsByType(Battery1StatusColumnButton.ButtonTypeID);
            aButtonTypeHandler.UpdateButtonsByType(Battery2StatusColumnButton.ButtonTypeID);
            aButtonTypeHandler.UpdateButtonsByType(BatteryStatusVisibilityButton.ButtonTypeID);
            DisplayDocument.Application.Tools.Window.Refresh();
        }

        #endregion // Private Methods

        #region Properties

        /// <summary>
        /// Returns the update timer.
        /// </summary>
        public Timer BatteryStatusUpdateTimer
        {
            // The first read creates the timer and attaches the tick handler; later reads return
            // the same instance, so the handler is attached exactly once. A new WinForms timer
            // starts disabled, so it does nothing until a caller starts it, and its ticks arrive
            // on the UI thread.
            get 
            {
                if (_batteryStatusUpdateTimer == null)
                {
                    _batteryStatusUpdateTimer = new Timer();
                    // Interval in milliseconds: 60000 ms is one tick per minute.
                    _batteryStatusUpdateTimer.Interval = 60000;
                    _batteryStatusUpdateTimer.Tick += new EventHandler(BatteryStatusUpdateTimerElapsed);
                }
                return _batteryStatusUpdateTimer; 
            }
        }

        #endregion // Properties

        #region Public Methods

        /// <summary>
        /// Allows the plugin to be notified of Communicator actions.
        /// </summary>
        /// <param name="notifyID">Enumeration representing the notification</param>
        /// <param name="extraInformation">Extra information if needed for the notification</param>
        public override void Notify(int notifyID, string extraInformation)
        {
            // If Communicator is closing then stop the update timer if it is running (we won't be needing to update
            // anymore).
            if (notifyID == (int)VS3Notifications.Closing && (_batteryStatusUpdateTimer != null && _batteryStatusUpdateTimer.Enabled))
            {
                // The null check reads the field rather than the property, so closing never
                // creates a timer that was never used.
                _batteryStatusUpdateTimer.Stop();
            }
        }

        /// <summary>
        /// Returns a bookmark based on its name. If the bookmark can't be found NULL will be returned.
        /// </summary>
        /// <param name="name">The name of the bookmark to find.</param>
        public Bookmark GetBookmarkByName(string name)
        {
            // Returns the first bookmark whose name matches exactly, case included; "home" does
            // not find "Home". Null is the not-found result, so callers must check for it.
            foreach (Bookmark aBookmark in _bookmarkCollection)
            {
                if (aBookmark.Name == name)
                {
                    return aBookmark;
                }
            }

            return null;
        }
        
        /// <summary>
        /// Adds a bookmark.
        /// </summary>
        /// <param name="name">The name of the bookmark</param>
        /// <param name="pageName">The page name the bookmark points to</param>
        /// <param name="pageSetName">The page set the bookmark points to</param>
        public void AddBookmark(string name, string pageName, string pageSetName)
        {
            // An existing name is updated in place and the method returns early. For example,
            // adding "A" with page "P1" in set "S1" and then "A" with "P2" in "S2" leaves one
            // bookmark "A" pointing to "P2" in "S2". The page set argument is stored in
            // PageSetPath.
            foreach (Bookmark aBookmark in _bookmarkCollection)
            {
                if (aBookmark.Name == name)
                {
                    aBookmark.PageName = pageName;
                    aBookmark.PageSetPath = pageSetName;
                    return;
                }
            }

            // Reached only when no bookmark has this name; the new one goes to the end of the
            // list.
            Bookmark newBookmark = new Bookmark(name, pageName, pageSetName);
            _bookmarkCollection.Add(newBookmark);
        }

        /// <summary>
        /// Removes a bookmark.
        /// </summary>
        /// <param name="name">The name of the bookmark to remove</param>
        public void RemoveBookmarkByName(string name)
        {
            // bookmarkCount counts the entries skipped before the match, which makes it the
            // match's index. For [A, B, C], removing "B" stops with the count at 1 and removes
            // index 1.
            int bookmarkCount = 0;
            bool bookmarkFound = false;
            foreach (Bookmark aBookmark in _bookmarkCollection)
            {
                if (aBookmark.Name == name)
                {
                    bookmarkFound = true;
                    break;
                }
                bookmarkCount++;
            }

            // Removal is done after the loop because changing a List while enumerating it with
            // foreach throws InvalidOperationException. An unknown name leaves the list unchanged.
            if (bookmarkFound)
            {
                _bookmarkCollection.RemoveAt(bookmarkCount);
            }
        }

        /// <summary>
        /// Converts a version 3 command. The line is already split into sections and uses the delimiter of the version 3 document.
        /// </summary>
        /// <param name="line">
        /// The version 3 line to convert.
        /// </param>
        /// <returns>
        /// True if the command was converted successfully; false if the command wasn't handled;
        /// </returns>
        /// <remarks>
        /// All plugins that have code that implements Version 3's plugin handling need to override this method.
        /// </remarks>
        public override bool ConvertCommand(string line)
        {
            // The parser splits the version 3 line into a command name and positional parameters;
            // GetParameter(0) is the first argument after the name. The converter is shared
            // application state, and each branch below adds its command ID first and then the
            // named parameters for that command.
            Version3ScriptCommandParser parser = new Version3ScriptCommandParser(line);
            string commandString = parser.GetCommand();
            Version3CommandConverter converter = DisplayDocument.Application.Tools.CommandConverter;

            // Each String.Compare passes true for ignoreCase, so "copytext" and "COPYTEXT" match
            // as well, and the first matching branch wins.
            if (String.Compare(commandString, "CopyText", true) == 0) // ignore case
            {
                converter.AddCommand(CopyTextCommand.CommandID);
                String objectName = parser.GetParameter(0);
                converter.AddParameter("objectName", objectName);
                return true;
            }
            else if (String.Compare(commandString, "Delay", true) == 0) // ignore case
            {
                converter.AddCommand(DelayCommand.CommandID);
                // The first parameter must be whole-number text for long.Parse: "250" becomes 250
                // and is written back as "250", while "1.5" or an empty string throws
                // FormatException out of this method.
                decimal delay = long.Parse(parser.GetParameter(0));
                converter.AddParameter("NewDelay", delay.ToString());
                return true;
            }
            else if (String.Compare(commandString, "PrintDisplay", true) == 0) // ignore case
            {
                // Printing the display, printing the page and refreshing carry no parameters, so
                // only the command ID is added.
                converter.AddCommand(PrintDisplayCommand.CommandID);
                return true;
            }
            else if (String.Compare(commandString, "PrintPage", true) == 0) // ignore case
            {
                converter.AddCommand(PrintPageCommand.CommandID);
                return true;
            }
            else if (String.Compare(commandString, "Refresh", true) == 0) // ignore case
            {
                converter.AddCommand(RefreshCommand.CommandID);
                return true;
            }
            else if (String.Compare(commandString, "EnterEditMode", true) == 0) // ignore case
            {
                converter.AddCommand(EnterEditModeCommand.CommandID);
                string modeString = parser.GetParameter(0);
                // Only the exact strings "true" and "True" turn edit mode on; "TRUE", "1" or
                // anything else leaves it false. The value is sent under the key "Blank" as bool
                // text, "True" or "False".
                bool  editMode = false;    // standard values
                if ((modeString.Equals("true")) || (modeString.Equals("True")))
                {
                    editMode = true;
                }
                converter.AddParameter("Blank", editMode.ToString());
                return true;
            }
            else if (String.Compare(commandString, "SetObjectVisible", true) == 0) // ignore case
            {
                converter.AddCommand(SetObjectVisibleCommand.CommandID);
                String objectName = parser.GetParameter(0);                
                converter.AddParameter("objectName", objectName);
                String visibility = parser.GetParameter(1);
                // Only an exact "False" hides the object (Off); any other value, including
                // "false", shows it (On).
                if (visibility.Equals("False"))
                {
                    // The visibility enum is sent as its integer value written as text, not as its
                    // name.
                    converter.AddParameter("objectVis", ((int)SetObjectVisibleCommand.Visibility.Off).ToString());
                }
                else
                {
                    converter.AddParameter("objectVis", ((int)SetObjectVisibleCommand.Visibility.On).ToString());
                }
                return true;
            }
            else if (String.Compare(commandString, "Back", true) == 0) // ignore case
            {
                // Navigation commands are converted only when the converter's source is an
                // element; for any other source nothing is added, yet the method still returns
                // true, reporting the line as handled.
                if (converter.Source == CommandConverterSource.Element)
                {
                    converter.AddCommand(GoToCommand.CommandID);
                    converter.AddParameter("destination", ((int)GoToCommand.DestinationType.page).ToString());
                    converter.AddParameter("action", ((int)GoToCommand.Action.back).ToString());
                }
                return true;
            }
            else if (String.Compare(commandString, "Forward", true) == 0) // ignore case
            {
                // Mirrors Back, with the page destination and the forward action.
                if (converter.Source == CommandConverterSource.Element)
                {
                    converter.AddCommand(GoToCommand.CommandID);
                    converter.AddParameter("destination", ((int)GoToCommand.DestinationType.page).ToString());
                    converter.AddParameter("action", ((int)GoToCommand.Action.forward).ToString());
                }
                return true;
            }
            else if (String.Compare(commandString, "GoToFavoriteCommunicationBoard", true) == 0) // ignore case
            {
                // Each favourite command maps to a display destination with the standard action,
                // and the "third" parameter picks which standard display to open.
                if (converter.Source == CommandConverterSource.Element)
                {
                    converter.AddCommand(GoToCommand.CommandID);
                    converter.AddParameter("destination", ((int)GoToCommand.DestinationType.display).ToString());
                    converter.AddParameter("action", ((int)GoToCommand.Action.standard).ToString());
                    converter.AddParameter("third", ((int)GoToCommand.StandardDisplay.board).ToString());
                }
                return true;
            }
            else if (String.Compare(commandString, "GoToFavoriteEMailDisplay", true) == 0) // ignore case
            {
                if (converter.Source == CommandConverterSource.Element)
                {
                    converter.AddCommand(GoToCommand.CommandID);
                    converter.AddParameter("destination", ((int)GoToCommand.DestinationType.display).ToString());
                    converter.AddParameter("action", ((int)GoToCommand.Action.standard).ToString());
                    converter.AddParameter("third", ((int)GoToCommand.StandardDisplay.email).ToString());
                }
                return true;
            }
            else if (String.Compare(commandString, "GoToFavoriteKeyboard", true) == 0) // ignore case
            {
                if (converter.Source == CommandConverterSource.Element)
                {
                    converter.AddCommand(GoToCommand.CommandID);
                    converter.AddParameter("destination", ((int)GoToCommand.DestinationType.display).ToString());
                    converter.AddParameter("action", ((int)GoToCommand.Action.standard).ToString());
                    converter.AddParameter("third", ((int)GoToCommand.StandardDisplay.keyboard).ToString());
                }
                return true;
            }
            else if (String.Compare(commandString, "GoToFavoriteTextMessagingDisplay", true) == 0) // ignore case
            {
                if (converter.Source == CommandConverterSource.Element)
                {
                    converter.AddCommand(GoToCommand.CommandID);
                    converter.AddParameter("destination", ((int)GoToCommand.DestinationType.display).ToString());
                    converter.AddParameter("action", ((int)GoToCommand.Action.standard).ToString());
                    converter.AddParameter("third", ((int)GoToCommand.StandardDisplay.sms).ToString());
                }
                return true;
            }
            else if ((String.Compare(commandString, "GoToNextDisplay", true) == 0) || // ignore case
                     (String.Compare(commandString, "ChangePanelForward", true) == 0)) // ignore case
            {
                // Two version 3 names share this branch and produce the same display-forward
                // command.
                if (converter.Source == CommandConverterSource.Element)
                {
                    converter.AddCommand(GoToCommand.CommandID);
                    converter.AddParameter("destination", ((int)GoToCommand.DestinationType.display).ToString());
                    converter.AddParameter("action", ((int)GoToCommand.Action.forward).ToString());
                }
                return true;
            }
            else if ((String.Compare(commandString, "GoToPreviousDisplay", true) == 0) || // ignore case
                (String.Compare(commandString, "ChangePanelBack", true) == 0)) // ignore case
            {
                // Two version 3 names share this branch and produce the same display-back command.
                if (converter.Source == CommandConverterSource.Element)
                {
                    converter.AddCommand(GoToCommand.CommandID);
                    converter.AddParameter("destination", ((int)GoToCommand.DestinationType.display).ToString());
                    converter.AddParameter("action", ((int)GoToCommand.Action.back).ToString());
                }
                return true;
            }
            else if (String.Compare(commandString, "Home", true) == 0) // ignore case
            {
                // Home is converted like the favourite displays, with the home standard display as
                // "third".
                if (converter.Source == CommandConverterSource.Element)
                {
                    converter.AddCommand(GoToCommand.CommandID);
                    converter.AddParameter("destination", ((int)GoToCommand.DestinationType.display).ToString());
                    converter.AddParameter("action", ((int)GoToCommand.Action.standard).ToString());
                    converter.AddParameter("third", ((int)GoToCommand.StandardDisplay.home).ToString());
                }
                return true;
            }
            else if ((String.Compare(commandString, "GoToDisplay", true) == 0) || // ignore case
                     (String.Compare(commandString, "ChangeKeyboard", true) == 0) || // ignore case
                     (String.Compare(commandString, "ChangePanel", true) == 0)) // ignore case
            {
                // Three version 3 names go to a specific display; the first script parameter is
                // passed through unchanged as "third", so whatever the script named is what the
                // GoTo command receives.
                if (converter.Source == CommandConverterSource.Element)
                {
                    converter.AddCommand(GoToCommand.CommandID);
                    converter.AddParameter("destination", ((int)GoToCommand.DestinationType.display).ToString());
                    converter.AddParameter("action", ((int)GoToCommand.Action.certain).ToString());
                    converter.AddParameter("third", parser.GetParameter(0)); // page name parameter
                }
                return true;
            }
            else if (String.Compare(commandString, "GoToPage", true) == 0 || // ignore case
                     String.Compare(commandString, "ChangeLayer", true) == 0) // ignore case
            {
                // Same shape as the display case, but the destination is a page and the first
                // parameter names that page.
                if (converter.Source == CommandConverterSource.Element)
                {
                    converter.AddCommand(GoToCommand.CommandID);
                    converter.AddParameter("destination", ((int)GoToCommand.DestinationType.page).ToString());
                    converter.AddParameter("action", ((int)GoToCommand.Action.certain).ToString());
                    converter.AddParameter("third", parser.GetParameter(0));
                }
                return true;
            }
            else if (String.Compare(commandString, "GoToPageTemp", true) == 0 || // ignore case
                     String.Compare(commandString, "ChangeLayerTemp", true) == 0) // ignore case
            {
                // Identical to the GoToPage branch plus the "immidiate" key, spelled as shown, set
                // to "True"; keys must match exactly what the GoTo command reads, so the spelling
                // cannot be changed here alone.
                if (converter.Source == CommandConverterSource.Element)
                {
                    converter.AddCommand(GoToCommand.CommandID);
                    converter.AddParameter("destination", ((int)GoToCommand.DestinationType.page).ToString());
                    converter.AddParameter("action", ((int)GoToCommand.Action.certain).ToString());
                    converter.AddParameter("third", parser.GetParameter(0));
                    converter.AddParameter("immidiate", true.ToString());
                }
                return true;
            }
            else if (String.Compare(commandString, "SetDefaultPrinter", true) == 0) // ignore case
            {
                // The printer name is the first script parameter, passed through without checks.
                converter.AddCommand(SetDefaultPrinterCommand.CommandID);
                converter.AddParameter("Name", parser.GetParameter(0));
                return true;
            }
            else if (String.Compare(commandString, "SetDefaultBookMark", true) == 0) // ignore case
            {
                // The set and go-to default bookmark branches address their commands by literal ID
                // strings and pass the same literal Name value, so both act on one shared bookmark
                // name.
                converter.AddCommand("{5A36CD23-92E9-40fc-B4A4-AE1A24196425}");
                converter.AddParameter("Name", "{2A5A8562-CEF1-4004-B39B-DF039A2347B3}");
                return true;
            }
            else if (String.Compare(commandString, "GoToDefaultBookMark", true) == 0) // ignore case
            {
                converter.AddCommand("{C70982F1-9CBC-4462-9D78-F0569345A329}");
                converter.AddParameter("Name", "{2A5A8562-CEF1-4004-B39B-DF039A2347B3}");
                return true;
            }
            else if (String.Compare(commandString, "RunMacroAction", true) == 0) // ignore case
            {
                // The command ID is the literal "A1"; the macro name is the first script
                // parameter.
                converter.AddCommand("A1");
                converter.AddParameter("Name", parser.GetParameter(0));
                return true;
            }
      
            // No branch matched, so nothing was added to the converter and false reports the line
            // as not handled by this plugin.
            return false;
        }

        #endregion // Public Methods
    }
}
