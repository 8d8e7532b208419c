/*
 * Holds the plugin and host display document that the command and button type read; both are set
 * from outside and cleared by the finalizer.
 */
using System.Windows.Forms;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemStartup
{
	public class SystemStartupDocument
	{
		/// <summary>
		/// The underlying values Welcome 0, UserHome 1 and NoDisplay 2 are what gets stored in
		/// button and command properties.
		/// </summary>
		public enum StartupDisplay
		{
			Welcome,
			UserHome,
			NoDisplay
		}

		public SystemStartupDocument()
		{
			_displayDocument = null;
			_plugin = null;
		}

		~SystemStartupDocument()
		{
			ReleaseObjects();
		}

		public SystemStartupPlugin Plugin
		{
			get
			{
				return _plugin;
			}
			set
			{
				_plugin = value;
			}
		}

		public DisplayDocument DisplayDocument
		{
			get
			{
				return _displayDocument;
			}
			set
			{
				_displayDocument = value;
			}
		}

		private void ReleaseObjects()
		{
			DisplayDocument = null;
			_plugin = null;
		}

		private DisplayDocument _displayDocument;

		private SystemStartupPlugin _plugin;
	}
}
