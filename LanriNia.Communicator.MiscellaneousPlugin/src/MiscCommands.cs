/*
 * Defines three printing and display commands that take no settings. Each constructor registers
 * the command with a fixed ID, a localized name and description, the miscellaneous group and a
 * subgroup through the PluginCommandClass base. Each Execute ignores its property list and makes a
 * single call through the display document: it prints the whole display, prints the active page,
 * or refreshes the application's window.
 */
using System.Collections.Generic;

using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MiscellaneousPlugin.Properties;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
	#region Printing commands

	/// <summary>
	/// This command is used to print a display
	/// </summary>
	class PrintDisplayCommand : PluginCommandClass<MiscellaneousPlugin>
	{
		/// <summary>
		/// A new string is returned on each read, but its value is always the same, so it works as
		/// a stable identifier.
		/// </summary>
		public static string CommandID { get { return "{30A28466-CA09-4b9a-B56D-847EB2F5D652}"; } }
		public PrintDisplayCommand() :
			base(
			CommandID,
			MiscResources.PrintDisplayCommandName,
			MiscResources.PrintDisplayCommandDescription,
			MiscResources.MiscelaneousGroupName,
			MiscResources.SubPrinting)
		{ }

		/// <summary>
		/// The properties are never read, so this command behaves the same however it is
		/// configured.
		/// </summary>
		public override void Execute(List<IProperty> properties)
		{
			Document.DisplayDocument.PrintDisplay();
		}
	}

	/// <summary>
	/// This command is used to print a page
	/// </summary>
	class PrintPageCommand : PluginCommandClass<MiscellaneousPlugin>
	{
		public static string CommandID { get { return "{15FD2E20-7E63-447c-8AAD-1500BAF83FBC}"; } }

		public PrintPageCommand() :
			base(
			CommandID,
			MiscResources.PrintPageCommandName,
			MiscResources.PrintPageCommandDescription,
			MiscResources.MiscelaneousGroupName,
			MiscResources.SubPrinting)
		{ }

		public override void Execute(List<IProperty> properties)
		{
			// Only the page that is currently active is printed, not the whole display.
			Document.DisplayDocument.PrintActivePage();
		}
	}
	#endregion

	/// <summary>
	/// This command is used to refresh the active window
	/// </summary>
	class RefreshCommand : PluginCommandClass<MiscellaneousPlugin>
	{
		public static string CommandID { get { return "{AC78F12A-25D4-45b6-8415-7C8734F74759}"; } }

		/// <summary>
		/// Registered under the display control subgroup instead of the printing one.
		/// </summary>
		public RefreshCommand() :
			base(
			CommandID,
			MiscResources.RefreshCommandName,
			MiscResources.RefreshCommandDescription,
			MiscResources.MiscelaneousGroupName,
			MiscResources.SubDisplayControl)
		{ }

		public override void Execute(List<IProperty> properties)
		{
			// The window is reached through the document's Application and Tools objects.
			Document.DisplayDocument.Application.Tools.Window.Refresh();
		}
	}
}
