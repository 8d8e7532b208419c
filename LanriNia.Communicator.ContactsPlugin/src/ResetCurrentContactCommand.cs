using System.Collections.Generic;

using LanriNia.Communicator.ContactsPlugin.Commands;
using LanriNia.Communicator.ContactsPlugin.Properties;

using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.ContactsPlugin
{
	/// <summary>
	/// Class to implement command to deselect the currently selected contact
	/// </summary>
	internal class ResetCurrentContactCommand : PluginCommandClass<ContactsDocument>
	{
		/// <summary>
		/// Command ID
		/// </summary>
		internal const string CommandID = "{8F13D615-2B26-4229-A127-581502F6D99B}";

		/// <summary>
		/// Constructor
		/// </summary>
		internal ResetCurrentContactCommand() : base(CommandID, Resources.DeselectContactCommandName, Resources.DeselectContactCommandDescription,
													Resources.GroupName, Resources.ContactButtonsSubGroup)
		{
		}

		/// <summary>
		/// Executes the command.  Deselects currently selected contact
		/// </summary>
		/// <param name="properties">Command properties</param>
		public override void Execute(List<IProperty> properties)
		{
			// Runs with no check on the edit state, so the deselect logic must cope with a call
			// when no contact is selected. The command has no dialog and takes no properties, so
			// the list it receives is never read.
			this.Document.DeselectContact();
		}
	}
}
