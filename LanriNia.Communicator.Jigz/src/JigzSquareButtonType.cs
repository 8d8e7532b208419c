/*
 * Draws each square button of the puzzle. When ColorInit is false, UpdateButton first copies
 * colours and victory pages from the button's properties into the shared game. It then maps the
 * button's list index to a board cell and shows that cell's number, or an empty square in the
 * background colour. In the setup view each button shows its 1-based row and column instead.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Jigz
{
	internal class JigzSquareButtonType : PluginButtonTypeClass<JigzPlugin>
	{
		public static string ButtonTypeID
		{
			get { return "{D1006383-3CF3-4ea5-BDFF-AABBC9B990B9}"; }
		}

		public JigzSquareButtonType()
			: base(
			ButtonTypeID,
			LanriNia.Communicator.Jigz.Properties.JigzRes.JigzSquareButtonType,
			LanriNia.Communicator.Jigz.Properties.JigzRes.JigzSquareButtonTypeDescription,
			LanriNia.Communicator.Jigz.Properties.JigzRes.JigzMainGroup,
            LanriNia.Communicator.Jigz.Properties.JigzRes.PluginCommandHeader)
		{
			// List indexes number the squares row by row; both the game's SquareCount and the cell
			// mapping below depend on them.
			IsList = true;
			DefaultCommands = new List<string>();
			DefaultCommands.Add(SelectJigzSquareCommand.CommandID);
		}

		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			string strProp;

			if (!Document.JigzGame.ColorInit)
			{
				strProp = this.GetPluginPropertyValue(PropertyBackgoundColor.PluginPropertyID, button);
				// Convert.ToInt32 expects the stored Win32 colour integer text, as written by the
				// property defaults and by ConvertCommand.
				Document.JigzGame.BackgroundColor = Convert.ToInt32(strProp);
				strProp = this.GetPluginPropertyValue(PropertyForegoundColor.PluginPropertyID,button);
				Document.JigzGame.ForegroundColor = Convert.ToInt32(strProp);
				Document.JigzGame.VictoryPage = this.GetPluginPropertyValue(PropertyVictoryPage.PluginPropertyID, button);
				Document.JigzGame.VictoryPopupPage = this.GetPluginPropertyValue(PropertyVictoryPopupPage.PluginPropertyID, button);

				Document.JigzGame.ColorInit = true;
			}
			
			JigzGame game = Document.JigzGame;

			if (!game.IsInitialized)
				return;

			if (button != null)
			{
				int row, col;
				int index = button.ButtonType.ListIndex;
				string strText = string.Empty;
				int nColor = game.ForegroundColor;				

				// Outside a running game the squares show the solved numbering, all in the
				// foreground colour.
				if ((game.Status == JigzGame.GameStatus.NOT_STARTED) ||
					(game.Status == JigzGame.GameStatus.VICTORY))
				{
					strText = GetDefaultPieceText(button, game);
				}
				else if (game.Status == JigzGame.GameStatus.IN_PROGRESS)
				{                    
					// Row-major mapping that matches JigzBoard: on a 4x4 board, index 6 gives row
					// 1, column 2.
					row = index / game.Size;
					col = index % game.Size;
					if (game.Board.IsValidBoardPosition(row, col))
					{
						int piece = game.Board.GetPiece(row, col);
						if (piece == JigzBoard.NO_PIECE)
						{
							nColor = game.BackgroundColor;
							strText = string.Empty;
						}
						else
						{
							nColor = game.ForegroundColor;
							strText = piece.ToString();
						}
					}
				}
				
				button.TextObject.Text = strText;
				button.BackgroundColor = nColor;
			}

		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
				button.FixedSetupViewText = GetRowColumnText(button, Document.JigzGame);				
			}
		}

		/// <summary>
		/// With 9 squares, index 5 gives squaresize 3, row 1 and column 2, shown as 2 and 3 in
		/// place of %1 and %2; with no squares the result is an empty string.
		/// </summary>
		private string GetRowColumnText(DisplayButton button, JigzGame game)
		{
			int index = button.ButtonType.ListIndex;
			int squarecount = game.SquareCount;
			int squaresize = (int)Math.Sqrt(squarecount);
			if (squarecount > 0)
			{
				int row = index / squaresize;
				int col = index % squaresize;

				string row_col = LanriNia.Communicator.Jigz.Properties.JigzRes.RowColumnText;
				row_col = row_col.Replace("%1", (row + 1).ToString());
				row_col = row_col.Replace("%2", (col + 1).ToString());
				return row_col;
			}
			return string.Empty;
		}

		/// <summary>
		/// Numbers indexes 0..SquareCount-2 as index+1 and leaves the last square blank, so 16
		/// squares show 1 to 15 and an empty corner.
		/// </summary>
		private string GetDefaultPieceText(DisplayButton button, JigzGame game)
		{
			int index = button.ButtonType.ListIndex;
			if (game.Size > 0)
			{
				if ((index >= 0) && (index < (game.SquareCount) - 1))
				{
					return (index + 1).ToString();
				}
			}
			return string.Empty;
		}
	}
}
