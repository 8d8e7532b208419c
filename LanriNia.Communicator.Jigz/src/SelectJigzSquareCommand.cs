/*
 * Handles a press on a Jigz square button by turning that button's list index into a grid row and
 * column and asking the document's game to move the piece there. The constructor connects the
 * command to the square button type. Execute does nothing when no button was pressed, when the
 * button is of another type, when the game size is zero, or when the game is not in progress.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using DisplayDocument = VSCommunicatorLib.DisplayDocument;
using DisplayButton = VSCommunicatorLib.DisplayButton;
using LanriNia.Communicator.Jigz.Properties;

namespace LanriNia.Communicator.Jigz
{
    internal class SelectJigzSquareCommand : PluginCommandClass<JigzPlugin>
    {
        //--------------------------------------------------------------------
        public static string CommandID
        {
            get
            {
                return "{C12BD42B-1218-4b78-AADF-06D69D2663F1}";
            }
        }

        //--------------------------------------------------------------------
        public SelectJigzSquareCommand() : base(
            CommandID,
            JigzRes.SelectSquareCommand,
            JigzRes.SelectSquareCommandDescription,
            JigzRes.JigzMainGroup,
            JigzRes.PluginName)
        {
            // The list holds one entry, so only the square button type is connected to this
            // command.
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add(JigzSquareButtonType.ButtonTypeID);
            ButtonOnlyCommand = true;
        }

        //--------------------------------------------------------------------
        public override void Execute(List<IProperty> properties)
        {
            // The count rises on every call, before any check, including calls that move nothing.
            ExecuteCount++;
            DisplayButton pressedButton = Document.DisplayDocument.PressedButton;
            if (pressedButton != null)
            {
                if (pressedButton.ButtonType.ButtonTypeID.Equals(JigzSquareButtonType.ButtonTypeID))
                {
                    JigzGame game =
                        Document.JigzGame;
                    int row, col;
                    int index = pressedButton.ButtonType.ListIndex;
                    // Checking for a zero Size first keeps the division and remainder below from
                    // dividing by zero.
                    if (game.Size != 0 &&
                        game.Status == JigzGame.GameStatus.IN_PROGRESS)
                    {
                        // Indices run row by row: with Size 4, index 9 gives row 9 / 4 = 2 and
                        // column 9 % 4 = 1.
                        row = index / game.Size;
                        col = index % game.Size;
                        game.MovePiece(row, col);
                    }
                }
            }
        }
    }
}
