/*
 * Plugs a tic-tac-toe game into the communicator host. The constructor registers the plugin's
 * commands, button types and properties and points each one at this instance. ConvertCommand
 * translates script command lines into host plugin commands, button-type registrations and
 * property values. Which conversion happens depends on both the command name and the converter's
 * Source, so the same line may add a command when it comes from a script but a page property when
 * it comes from a display screen. SetPlayer1 and SetPlayer2 share two pending fields across calls:
 * the call that completes the pair emits one player-assignment command and clears both fields.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VSCommunicatorLib;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Compatibility;
using LanriNia.Communicator.TicTacToe.Properties;
using LanriNia.Communicator.TicTacToe.Engine;

namespace LanriNia.Communicator.TicTacToe
{
    public class TicTacToePlugin : PluginClass
    { 
        /// <summary>
        /// Created once in the constructor with this plugin passed in; Notify resets it and the
        /// Handler property exposes it.
        /// </summary>
        private TicTacToeHandler _handler; 

        /// <summary>
        /// Pending player values from SetPlayer1 and SetPlayer2 conversions, where -1 means not yet
        /// received. Both go back to -1 once a pair has been handled, so the next pair starts
        /// fresh.
        /// </summary>
        private int _playerOneValue = -1;
        private int _playerTwoValue = -1;

        public TicTacToePlugin()  
        {          
            ID = "{5CF76369-2811-4985-9DAA-E17B119DB427}";

            Name = TicTacToeRes.PluginName;
            Description = TicTacToeRes.PluginDescription;

            _handler = new TicTacToeHandler(this);

            Commands.Add(new SelectCommand());
            Commands.Add(new AssignPlayersCommand());
            Commands.Add(new StartCommand());
            // Each collection is filled first and then walked to set Plugin and Document to this
            // instance. The typed foreach casts every item, so an entry that is not of the
            // plugin-typed base class would throw an InvalidCastException here.
            foreach (PluginCommandClass<TicTacToePlugin> c in Commands)
            {
                c.Plugin = this;
                c.Document = this;
            }

            ButtonTypes.Add(new BoardButtonType());
            ButtonTypes.Add(new StatusButtonType());
            foreach (PluginButtonTypeClass<TicTacToePlugin> c in ButtonTypes)
            {
                c.Plugin = this;
                c.Document = this;
            }

            PluginProperties.Add(new PropertyDefaultPlayerOne());
            PluginProperties.Add(new PropertyDefaultPlayerTwo());
            PluginProperties.Add(new PropertyPlayerOneColor());
            PluginProperties.Add(new PropertyPlayerTwoColor());
            foreach (PluginPropertyClass<TicTacToePlugin> c in PluginProperties)
            {
                c.Plugin = this;
                c.Document = this;
            }
        }

        public TicTacToeHandler Handler
        {
            get { return _handler; }
        }

        public override string PluginPropertiesText
        {
            get
            {
                return TicTacToeRes.PluginPropertiesText;
            }
        }

        public override void Notify(int notifyID, string extraInformation)
        {
            // Only the post-page-open notification is handled, and every other ID is ignored. The
            // IsInitialized check skips Reset while the handler reports that it is not set up.
            if (notifyID == (int)NotifyConstants.PostPageOpen)
            {
                if (Handler.IsInitialized)
                {
                    _handler.Reset();
                }
            }
        }

        public override bool ShowPropertySettingsDialog(ref List<PluginPropertyValue> _propertiesPage, ref List<PluginPropertyValue> _propertiesDisplay, ref List<PluginPropertyValue> propertiesAllPages)
        {
            // The three property lists are passed on by reference, so the dialog works on the
            // caller's lists rather than on copies of the references.
            TicTacToePluginPropertiesDialog dialog = new TicTacToePluginPropertiesDialog(DisplayDocument, this, ref _propertiesPage, ref _propertiesDisplay, ref propertiesAllPages);
            // Only OK counts as accepted; any other dialog result returns false.
            if (dialog.ShowDialog() == DialogResult.OK)
            {                
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true whenever the line names one of the TicTacToe commands, even if the current
        /// Source needs no conversion for it; any other command returns false. Names are compared
        /// case-insensitively, so "tictactoe.start" matches as well.
        /// </summary>
        public override bool ConvertCommand(string line)
        {
            Version3ScriptCommandParser parser = new Version3ScriptCommandParser(line);
            string command = parser.GetCommand();

            // The converter comes from the host application. Its Source tells where the line came
            // from and decides which branch runs inside each command.
            Version3CommandConverter cmdConverter = DisplayDocument.Application.Tools.CommandConverter;

            if (string.Compare(command, "TicTacToe.Start", true) == 0)
            {
                // simply use the plugins first command
                if (cmdConverter.Source == CommandConverterSource.dfConverterFromServerCommand || cmdConverter.Source == CommandConverterSource.dfConverterFromScript)
                {                    
                    // Only server commands and scripts add this plugin command; from other sources
                    // the line is accepted but nothing is added.
                    cmdConverter.AddCommand("{67263648-DB68-435e-877A-40A7881E0EA7}");
                }
                return true;
            }

            if (string.Compare(command, "TicTacToe.AddBoardObject", true) == 0)
            {
                // its a mouse command assigned to a board object either placed on screen as a resource or as placed on a display screen -- make them a plugin command
                if (cmdConverter.Source == CommandConverterSource.dfConverterFromDisplayScreen)
                {
                    // The first string parameter names the board object, which is bound to the
                    // board button type's identifier. The last argument is true here and false for
                    // status objects.
                    cmdConverter.RegisterCommandToButtonType(parser.GetStringParameter(0), "{F91E20A0-7DB2-4cfa-A5AC-3920D7107909}", true);
                }
                return true;
            }

            if (string.Compare(command, "TicTacToe.MarkAsPlayer", true) == 0)
            {
                // MarkAsPlayer goes directly to play as it is assigning the value of the board object to a player
                if (cmdConverter.Source == CommandConverterSource.dfConverterFromServerCommand || cmdConverter.Source == CommandConverterSource.dfConverterFromScript)
                {
                    cmdConverter.AddCommand("{3B690E46-4E96-4294-B717-54AED65D725F}");
                }
                return true;
            }

            if (string.Compare(command, "TicTacToe.SetPlayer1", true) == 0)
            {
                // if board hasn't been created yet, settings player 1 is storing up this value for when play is created
                if (cmdConverter.Source == CommandConverterSource.dfConverterFromDisplayScreen || cmdConverter.Source == CommandConverterSource.dfConverterFromOutsideEditor)
                {
                    // The same property identifier is used in both cases: a display screen stores
                    // the name as a page property, and the outside editor stores it as a display
                    // property.
                    string playerName = parser.GetParameter(0);

                    if (cmdConverter.Source == CommandConverterSource.dfConverterFromDisplayScreen)
                    {
                        cmdConverter.AddPluginPropertyToPage("{1F118555-1050-46fa-B48B-C225E1DEB05F}", playerName);
                    }
                    else if (cmdConverter.Source == CommandConverterSource.dfConverterFromOutsideEditor)
                    {
                        cmdConverter.AddPluginPropertyToDisplay("{1F118555-1050-46fa-B48B-C225E1DEB05F}", playerName);
                    }                    
                }
                else if (cmdConverter.Source == CommandConverterSource.dfConverterFromServerCommand || cmdConverter.Source == CommandConverterSource.dfConverterFromScript)
                {
                    string playerOne = parser.GetParameter(0);

                    int playerValueOne = -1;
                    // On a non-numeric parameter TryParse writes 0 into playerValueOne, so 0
                    // becomes the pending value. Only a parsed -1 leaves the pending value
                    // unchanged.
                    int.TryParse(playerOne, out playerValueOne);

                    if (playerValueOne != -1)
                    {
                        _playerOneValue = playerValueOne;
                    }

                    // No command is emitted until both values are pending. For example, SetPlayer2
                    // with 2 stores 2, then SetPlayer1 with 1 completes the pair, adds the
                    // assignment command with the TwoInstances flag, and clears both fields.
                    if (_playerOneValue != -1 && _playerTwoValue != -1)
                    {
                        if (_playerOneValue == 1 && _playerTwoValue == 1)
                        {
                            // The enum value is sent as its integer text because the command
                            // parameter is a string.
                            string flag = ((int)PlayerReferenceAssignmentOptions.OnePlayerOnOneComputer).ToString();
                            cmdConverter.AddCommandWithParameter("{D0DF2483-13F8-49e8-9C79-E88F24F8AD9A}", "PlayerAssignment", flag);
                        }
                        else if (_playerOneValue == 1 && _playerTwoValue == 2)
                        {
                            string flag = ((int)PlayerReferenceAssignmentOptions.TwoInstances).ToString();
                            cmdConverter.AddCommandWithParameter("{D0DF2483-13F8-49e8-9C79-E88F24F8AD9A}", "PlayerAssignment", flag);
                        }
                        else if (_playerOneValue == 2 && _playerTwoValue == 2)
                        {
                            string flag = ((int)PlayerReferenceAssignmentOptions.TwoPlayersOnOneComputer).ToString();
                            cmdConverter.AddCommandWithParameter("{D0DF2483-13F8-49e8-9C79-E88F24F8AD9A}", "PlayerAssignment", flag);
                        }
                        else if (_playerOneValue == 2 && _playerTwoValue == 1)
                        {
                            // opposite of 1P, 2C - so its now next commands job to execute the pick
                            string flag = ((int)PlayerReferenceAssignmentOptions.TwoInstances).ToString();
                            cmdConverter.AddCommandWithParameter("{D0DF2483-13F8-49e8-9C79-E88F24F8AD9A}", "PlayerAssignment", flag);
                        }
                        // Both fields are cleared even when the pair matches none of the four
                        // combinations, such as 1 and 3. In that case no command is added and the
                        // values are lost.
                        _playerOneValue = -1;
                        _playerTwoValue = -1;
                    }
                }                
                return true;
            }

            if (string.Compare(command, "TicTacToe.SetPlayer2", true) == 0)
            {
                // if board hasn't been created yet, settings player 2 is storing up this value for when play is created
                if (cmdConverter.Source == CommandConverterSource.dfConverterFromDisplayScreen || cmdConverter.Source == CommandConverterSource.dfConverterFromOutsideEditor)
                {
                    // The player name is stored under the second player's property identifier,
                    // with the same page-or-display split as SetPlayer1.
                    string playerName = parser.GetParameter(0);
                    
                    if (cmdConverter.Source == CommandConverterSource.dfConverterFromDisplayScreen)
                    {
                        cmdConverter.AddPluginPropertyToPage("{62125A70-26F5-4cf5-A87A-77EDE673DC43}", playerName);
                    }
                    else if (cmdConverter.Source == CommandConverterSource.dfConverterFromOutsideEditor)
                    {
                        cmdConverter.AddPluginPropertyToDisplay("{62125A70-26F5-4cf5-A87A-77EDE673DC43}", playerName);
                    }                    
                }
                else if (cmdConverter.Source == CommandConverterSource.dfConverterFromServerCommand || cmdConverter.Source == CommandConverterSource.dfConverterFromScript)
                {
                    // Mirrors the SetPlayer1 branch with the roles swapped. Whichever of the two
                    // commands arrives second triggers the assignment, using the same four
                    // combinations and flags.
                    string playerTwo = parser.GetParameter(0);

                    int playerValueTwo = -1;
                    int.TryParse(playerTwo, out playerValueTwo);
                    if (playerValueTwo != -1)
                    {
                        _playerTwoValue = playerValueTwo;
                    }

                    if (_playerOneValue != -1 && _playerTwoValue != -1)
                    {
                        if (_playerOneValue == 1 && _playerTwoValue == 1)
                        {
                            string flag = ((int)PlayerReferenceAssignmentOptions.OnePlayerOnOneComputer).ToString();
                            cmdConverter.AddCommandWithParameter("{D0DF2483-13F8-49e8-9C79-E88F24F8AD9A}", "PlayerAssignment", flag);
                        }
                        else if (_playerOneValue == 1 && _playerTwoValue == 2)
                        {
                            string flag = ((int)PlayerReferenceAssignmentOptions.TwoInstances).ToString();
                            cmdConverter.AddCommandWithParameter("{D0DF2483-13F8-49e8-9C79-E88F24F8AD9A}", "PlayerAssignment", flag);
                        }
                        else if (_playerOneValue == 2 && _playerTwoValue == 2)
                        {
                            string flag = ((int)PlayerReferenceAssignmentOptions.TwoPlayersOnOneComputer).ToString();
                            cmdConverter.AddCommandWithParameter("{D0DF2483-13F8-49e8-9C79-E88F24F8AD9A}", "PlayerAssignment", flag);
                        }
                        else if (_playerOneValue == 2 && _playerTwoValue == 1)
                        {
                            // opposite of 1P, 2C - so its now next commands job to execute the pick
                            string flag = ((int)PlayerReferenceAssignmentOptions.TwoInstances).ToString();
                            cmdConverter.AddCommandWithParameter("{D0DF2483-13F8-49e8-9C79-E88F24F8AD9A}", "PlayerAssignment", flag);
                        }
                        _playerOneValue = -1;
                        _playerTwoValue = -1;
                    }
                }               
                return true;
            }

            if (string.Compare(command, "TicTacToe.AddStatusObject", true) == 0)
            {
                // its a mouse command assigned to a status object -- make them a plugin command
                if (cmdConverter.Source == CommandConverterSource.dfConverterFromOutsideEditor)
                {
                    // Status objects are registered only when the line comes from the outside
                    // editor, and they pass false as the last argument, unlike board objects.
                    cmdConverter.RegisterCommandToButtonType(parser.GetStringParameter(0), "{CDE3671E-BFA3-477a-B96C-49FB562AB7BA}", false);
                }
                return true;
            }

            if (string.Compare(command, "TicTacToe.SetPlayer1Color", true) == 0)
            {
                // if board hasn't been created yet, settings player 1 is storing up this value for when play is created
                if (cmdConverter.Source == CommandConverterSource.dfConverterFromDisplayScreen || cmdConverter.Source == CommandConverterSource.dfConverterFromOutsideEditor)
                {
                    // The hex RGB text becomes a Color and then its Win32 integer form. That
                    // integer is stored as the property's decimal string.
                    Color hexcolor = V3ColorTranslator.FromHexRGB(parser.GetStringParameter(0));
                    int color = ColorTranslator.ToWin32(hexcolor);
                    // Lines from the display screen and from the outside editor both add this as a
                    // page property.
                    cmdConverter.AddPluginPropertyToPage("{3834C7C2-8E97-473a-A28A-F28756CEB2AB}", color.ToString());
                }

                return true;
            }

            if (string.Compare(command, "TicTacToe.SetPlayer2Color", true) == 0)
            {
                // if board hasn't been created yet, settings player 2s color is storing up this value for when play is created
                if (cmdConverter.Source == CommandConverterSource.dfConverterFromDisplayScreen || cmdConverter.Source == CommandConverterSource.dfConverterFromOutsideEditor)
                {
                    Color hexcolor = V3ColorTranslator.FromHexRGB(parser.GetStringParameter(0));
                    int color = ColorTranslator.ToWin32(hexcolor);
                    // Same conversion as the player-one color, stored under the second color
                    // property's identifier.
                    cmdConverter.AddPluginPropertyToPage("{15E8745B-AC1D-4790-B4CF-A7C4CFAA9016}", color.ToString());
                }
                return true;
            }
            
            // Any command name not matched above is reported as not converted.
            return false;
        }
    } 
}
