using System.Drawing;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.TicTacToe
{
	/// <summary>
	/// The respective property.
	/// </summary>
	class PropertyPlayerOneColor : PluginPropertyClass<TicTacToePlugin>
	{
		// Property ID for this class. This identifies the property in the .bxp file.
		public const string PluginPropertyID = "{3834C7C2-8E97-473a-A28A-F28756CEB2AB}";

		/// <summary>
		/// Stored as the text of the Win32 colour number. The board buttons parse it back with
		/// Convert.ToInt32.
		/// </summary>
		private static readonly string _defaultColor = FastColorTranslator.ToWin32(Color.Red).ToString();

		public PropertyPlayerOneColor() : base(PluginPropertyID, PluginPropertyType.Color, _defaultColor)
		{
		}
	}
}
