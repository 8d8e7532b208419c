using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities.Displays;

using LanriNia.Communicator.MiscellaneousPlugin.Properties;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
	/// <summary>
	/// Sets a bookmark at the active page of the current page set.
	/// </summary>
	public class SetBookmark : PluginCommandClass<MiscellaneousPlugin>
	{
		/// <summary>id for this command</summary>
		public const string CommandID = "{5A36CD23-92E9-40fc-B4A4-AE1A24196425}";
		/// <summary>property for bookmark name</summary>
		public const string BookmarkNamePropertyName = "Name";

		/// <summary>
		/// Constructor for setbookmark command
		/// </summary>
		public SetBookmark()
			: base(CommandID,
			MiscResources.SetBookmarkCommandName, MiscResources.SetBookmarkCommandDescription,
			MiscResources.MiscelaneousGroupName, MiscResources.SubBookmark)
		{
			HasDialog = true;
		}

		/// <summary>
		/// Runs the command. Calls AddBookmark
		/// </summary>
		/// <param name="properties">Properties associated with this action</param>
		public override void Execute(List<IProperty> properties)
		{
			string bookmarkName = GetBookmarkName(properties);
			// current page set (path+file)
			string pageSetName = Plugin.DisplayDocument.FileName;
			// A page set that has never been saved has no file name, so it has no location to
			// bookmark. The user is warned and no bookmark is added.
			if (pageSetName == string.Empty)
			{
				CommunicatorMessageBox.Show(
					MiscResources.MiscellaneousPluginName,
					MiscResources.WarningFileNotSaved,
					VsMsgBoxType.vsMsgBoxOk, VsMsgBoxIcon.vsMsgBoxIcExclamation);
				return;
			}
			// The bookmark records the page name and the page set path, so it depends on the page
			// keeping its name.
			string pageName = Plugin.DisplayDocument.Display.ActivePage.Name;
			// set the bookmark
			Document.AddBookmark(bookmarkName, pageName, pageSetName);
		}

		/// <summary>
		/// Returns the action description for the actionlist
		/// </summary>
		/// <param name="properties">Properties associated with this action</param>
		/// <returns>Return the action description as string</returns>
		public override string GetDetails(List<IProperty> properties)
		{
			string bookmarkName = GetBookmarkName(properties);
			// The default bookmark shows no detail text in the action list. Only named bookmarks
			// show their name.
			if (bookmarkName == "{2A5A8562-CEF1-4004-B39B-DF039A2347B3}")
			{
				return string.Empty;
			}
			else
			{
				return bookmarkName;
			}
		}

		/// <summary>
		/// Show the configuration dialog
		/// </summary>
		/// <param name="properties">Properties associated with this action</param>
		/// <returns>True if the command changed the properties</returns>
		public override bool ShowDialog(List<IProperty> properties)
		{
			// The dialog chooses its initial radio button from the stored name.
			SetBookmarkDialog dlg = new SetBookmarkDialog(GetBookmarkName(properties));
			dlg.DialogText = Name;

			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Clearing first leaves exactly one Name property.
				properties.Clear();
				properties.Add(new PropertyClass(BookmarkNamePropertyName, dlg.BookmarkName));
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Function to get the bookmark name from the property list.
		/// </summary>
		/// <param name="properties">The properties</param>
		/// <returns>The stored bookmark name</returns>
		private string GetBookmarkName(List<IProperty> properties)
		{
			// This fallback must equal the value SetBookmarkDialog.BookmarkName returns for the
			// default choice. If the two differ, a default bookmark would reopen as a named one.
			return GetPropertyValue(properties, BookmarkNamePropertyName, "{2A5A8562-CEF1-4004-B39B-DF039A2347B3}");
		}
	}
}
