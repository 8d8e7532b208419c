/*
 * Starts a new game on the existing Game through the engine's NewGameCommand, keeping whichever
 * players are already assigned.
 */
using LanriNia.Communicator.PluginBase;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.TicTacToe.Properties;

namespace LanriNia.Communicator.TicTacToe
{
	/// <summary>
	/// Command for starting a new game.
	/// </summary>
	public class StartCommand : PluginCommandClass<TicTacToePlugin>
	{
		// ID of command.
		public const string CommandID = "{67263648-DB68-435e-877A-40A7881E0EA7}";

		public StartCommand() 
			: base(CommandID, 
			TicTacToeRes.StartCommandName, 
			TicTacToeRes.StartCommandDescription,
            TicTacToeRes.TicTacToeMainGroup,
            TicTacToeRes.CommandGroup)
		{
		}

		public override void Execute(List<IProperty> properties)
		{
			Engine.NewGameCommand newGamecommand = new Engine.NewGameCommand();
			// Does nothing until BoardButtonType has created the Game.
			if(Document.Handler.Game != null)
			{
				newGamecommand.Execute(Document.Handler.Game);
			}
		}
	}
}
