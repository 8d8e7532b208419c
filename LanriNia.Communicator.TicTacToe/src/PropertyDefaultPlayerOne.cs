using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.TicTacToe
{
	/// <summary>
	/// The respective property.
	/// </summary>
	class PropertyDefaultPlayerOne : PluginPropertyClass<TicTacToePlugin>
	{
		// Property ID for this class. This identifies the property in the .bxp file.
		public const string PluginPropertyID = "{1F118555-1050-46fa-B48B-C225E1DEB05F}";

		/// <summary>
		/// "1" makes player one human by default. The board buttons read 1 as human and 2 as
		/// computer.
		/// </summary>
		public PropertyDefaultPlayerOne() : base(PluginPropertyID, PluginPropertyType.Selection, "1")
		{
		}
	}
}
