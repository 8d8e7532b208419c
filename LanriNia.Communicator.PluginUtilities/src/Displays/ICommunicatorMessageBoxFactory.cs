/*
 * Supplies IMsgBox instances, so callers get message boxes through an interface.
 */
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginUtilities.Displays
{
	public interface ICommunicatorMessageBoxFactory
	{
		IMsgBox Get();
	}
}
