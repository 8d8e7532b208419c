using System.Drawing;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.TicTacToe
{
	/// <summary>
	/// The respective property.
	/// </summary>
	class PropertyPlayerTwoColor : PluginPropertyClass<TicTacToePlugin>
	{
		// Property ID for this class. This identifies the property in the .bxp file.
		public const string PluginPropertyID = "{15E8745B-AC1D-4790-B4CF-A7C4CFAA9016}";

		/// <summary>
		/// Stored as the text of the Win32 colour number. The board buttons parse it back with
		/// Convert.ToInt32.
		/// </summary>
		private static readonly string _defaultColor = FastColorTranslator.ToWin32(Color.Black).ToString();

		public PropertyPlayerTwoColor() : base(PluginPropertyID, PluginPropertyType.Color, _defaultColor)
		{
		}
	}
}
