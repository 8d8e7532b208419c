using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginUtilities.HighlightStateButtonType
{
	/// <summary>
	/// this enum defines available STATEs of a ButtonInstance. 
	/// </summary>
	public enum State
	{
		/// <summary>
		/// Only two states exist, so a toggle always moves between these.
		/// </summary>
		Enabled,
		Disabled
	}
}
