using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Properties;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.PluginUtilities.Forms
{
	public enum ScrollDirection
	{
		/// <summary>
		/// Stored in properties as the integer of each value, so reordering the members changes
		/// what saved settings mean.
		/// </summary>
		Up,
		Down,
		// The same two directions under the names the paging lists give them.
		Previous = Up,
		Next = Down,
		Left = Up,
		Right = Down,
	}
}
