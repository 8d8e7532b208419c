/*
 * Connects the puzzle to the host. The constructor creates one JigzGame and registers two
 * commands, two button types and four properties, pointing each at this plugin or at the game.
 * Notify initialises the game when square buttons appear, forces colours to be read again on a
 * page change, and ends the game when the running state changes. ConvertCommand translates Jigz
 * script lines into plugin properties, button-type registrations and commands.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using System.Windows.Forms;


namespace LanriNia.Communicator.Jigz
{
	[System.Runtime.InteropServices.ComVisible(true)]
    public class JigzPlugin : PluginClass
    {
        private JigzGame _game;        

        public JigzPlugin() : base()
        {
			ID = "{9C4ED418-2B8B-4aac-B292-C7FA3CBB04C8}";
            Name = LanriNia.Communicator.Jigz.Properties.JigzRes.PluginName;
            Description = LanriNia.Communicator.Jigz.Properties.JigzRes.PluginDescription;

            _game = new JigzGame();
            // The back-reference lets the game reach the host's display document and button
            // handler.
            _game.Plugin = this;            
            
            Commands.Add(new SelectJigzSquareCommand());                       
            Commands.Add(new StartJigzGameCommand());

            // The foreach casts each entry to PluginCommandClass<JigzPlugin>, so anything added to
            // Commands must derive from it; both Plugin and Document point at this plugin.
            foreach (PluginCommandClass<JigzPlugin> command in Commands)
            {
                command.Plugin = this;
                command.Document = this;
            }            

            ButtonTypes.Add(new JigzSquareButtonType());
            ButtonTypes.Add(new JigzStatusButtonType());

            foreach (PluginButtonTypeClass<JigzPlugin> btnType in ButtonTypes)
            {
                btnType.Plugin = this;
                btnType.Document = this;
            }

            PluginProperties.Add(new PropertyBackgoundColor());
            PluginProperties.Add(new PropertyForegoundColor());
            PluginProperties.Add(new PropertyVictoryPage());
            PluginProperties.Add(new PropertyVictoryPopupPage());

            // Properties receive the game, not the plugin, as their Document, and the cast
            // requires each one to derive from PluginPropertyClass<JigzGame>.
            foreach (PluginPropertyClass<JigzGame> prop in PluginProperties)
            {
                prop.Plugin = this;
                prop.Document = _game;
            }
        }

        public JigzGame JigzGame
        {
            get { return _game; }
        }

        public override string PluginPropertiesText
        {
            get
            {
                return LanriNia.Communicator.Jigz.Properties.JigzRes.PluginPropertiesText;
            }
        }

        public override void SetDisplayDocument(DisplayDocument displayDocument)
        {
            base.SetDisplayDocument(displayDocument);
            // The game keeps its own reference, which End uses to open the victory page or popup.
            _game.DisplayDocument = displayDocument;             
        }

        public override void Notify(int notifyID, string extraInformation)
        {
            switch (notifyID)
            {
                case (int)PluginEventNotify.PLUGIN_EVENT_NEW_BUTTON_CREATED:
                    // Initialises only while the game is uninitialised, so buttons created later
                    // leave a running board alone.
                    if (JigzGame.SquareCount > 0 && !JigzGame.IsInitialized)
                    {
                        JigzGame.Initialize();
                    }                    
                    break;
                case (int)PluginEventNotify.PLUGIN_EVENT_SELECTED_PAGE_CHANGED:
                    if (JigzGame.ColorInit)
                    {
                        // Clearing the flag makes the next square-button update read colours and
                        // victory pages from the new page's properties.
                        JigzGame.ColorInit = false;
                    }
                    break;
                case (int)PluginEventNotify.PLUGIN_EVENT_RUNNING_CHANGED:
                    if (JigzGame.IsInitialized)
                    {
                        // Ends any game with NOT_STARTED and then drops the board; End changes the
                        // status only if a game is in progress.
                        JigzGame.End(JigzGame.GameStatus.NOT_STARTED);
                        JigzGame.OnClose();
                    }
                    break;
                default:
                    break;
            }
        }

        public override bool ShowPropertySettingsDialog(
            ref List<PluginPropertyValue> _propertiesPage,
            ref List<PluginPropertyValue> _propertiesDisplay,
            ref List<PluginPropertyValue> propertiesAllPages)
        {
            JigzPluginPropertiesDialog propDlg = new JigzPluginPropertiesDialog(DisplayDocument, this,
                ref _propertiesPage, ref _propertiesDisplay, ref propertiesAllPages);
            // Returns true only when the user closes the dialog with OK.
            if (propDlg.ShowDialog() == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        public override bool ConvertCommand(string line)
        {
            // Command names are compared case-insensitively; every recognised Jigz command returns
            // true even when the current source produces no output.
            Version3ScriptCommandParser parser = new Version3ScriptCommandParser(line);
            string cmd = parser.GetCommand();
            Version3CommandConverter converter = DisplayDocument.Application.Tools.CommandConverter;

            // Properties
            if ((string.Compare(cmd, "Jigz.SetDarkColor", true) == 0))
            {
				// The hex RGB parameter becomes a Win32 colour integer stored as text; the dark
				// colour goes to the foreground property, which colours the pieces.
				string strColor = parser.GetStringParameter(0);
				System.Drawing.Color color = PluginUtilities.Compatibility.V3ColorTranslator.FromHexRGB(strColor);                
                int bgColor = System.Drawing.ColorTranslator.ToWin32(color);

                // Pages and the display each hold their own property value; any other source
                // stores nothing.
                if (converter.Source == CommandConverterSource.PAGE)
                {
                    converter.AddPluginPropertyToPage(PropertyForegoundColor.PluginPropertyID, bgColor.ToString());
                }
                else if (converter.Source == CommandConverterSource.DISPLAY)
                {
                    converter.AddPluginPropertyToDisplay(PropertyForegoundColor.PluginPropertyID, bgColor.ToString());
                }
                return true;
            }
            else if ((string.Compare(cmd, "Jigz.SetLightColor", true) == 0))
            {
				// The light colour goes to the background property, which colours the empty
				// square.
				string strColor = parser.GetStringParameter(0);
				System.Drawing.Color color = PluginUtilities.Compatibility.V3ColorTranslator.FromHexRGB(strColor);
                int fgColor = System.Drawing.ColorTranslator.ToWin32(color);

                if (converter.Source == CommandConverterSource.PAGE)
                {
                    converter.AddPluginPropertyToPage(PropertyBackgoundColor.PluginPropertyID, fgColor.ToString());
                }
                else if (converter.Source == CommandConverterSource.DISPLAY)
                {
                    converter.AddPluginPropertyToDisplay(PropertyBackgoundColor.PluginPropertyID, fgColor.ToString());
                }
                return true;
            }

            // These commands are accepted with no translation.
            List<string> jigzCmds = new List<string>();
            jigzCmds.Add("Jigz.Initialize");
            jigzCmds.Add("Jigz.Shuffle");
            jigzCmds.Add("Jigz.Refresh");
            foreach (string jigzCmd in jigzCmds)
            {
                if (string.Compare(jigzCmd, cmd, true) == 0)
                {
                    return true;
                }
            }

            // Button Types
            if (string.Compare(cmd, "Jigz.AddBoardButton", true) == 0)
            {
                // Buttons are registered only when converting a page; the first parameter names
                // the button to register.
                if (converter.Source == CommandConverterSource.PAGE)
                {
                    converter.RegisterCommandToButtonType(parser.GetStringParameter(0), JigzSquareButtonType.ButtonTypeID, true);
                }
                return true;
            }
            
            else if (string.Compare(cmd, "Jigz.AddStatusButton", true) == 0)
            {
                if (converter.Source == CommandConverterSource.PAGE)
                {
                    converter.RegisterCommandToButtonType(parser.GetStringParameter(0), JigzStatusButtonType.ButtonTypeID, false);
                }
                return true;
            }

            // Commands
            else if (string.Compare(cmd, "Jigz.OnBoardClick", true) == 0)
            {
                // Click commands are attached only when converting a display object.
                if (converter.Source == CommandConverterSource.DISPLAY_OBJECT)
                {
                    converter.AddCommand(SelectJigzSquareCommand.CommandID);
                }
                return true;
            }
            else if (string.Compare(cmd, "Jigz.OnStartClick", true) == 0)
            {
                if (converter.Source == CommandConverterSource.DISPLAY_OBJECT)
                {
                    converter.AddCommand(StartJigzGameCommand.CommandID);
                }
                return true;
            }


            // Any other command name is not a Jigz command.
            return false;
        }
    }
}
