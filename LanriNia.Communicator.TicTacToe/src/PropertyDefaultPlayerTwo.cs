using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.TicTacToe
{
	/// <summary>
	/// The respective property.
	/// </summary>
	class PropertyDefaultPlayerTwo : PluginPropertyClass<TicTacToePlugin>
	{
		// Property ID for this class. This identifies the property in the .bxp file.
		public const string PluginPropertyID = "{62125A70-26F5-4cf5-A87A-77EDE673DC43}";

		/// <summary>
		/// "2" makes player two a computer by default, so a new game is human against computer.
		/// </summary>
		public PropertyDefaultPlayerTwo() : base(PluginPropertyID, PluginPropertyType.Selection, "2")
		{
		}
	}
}
