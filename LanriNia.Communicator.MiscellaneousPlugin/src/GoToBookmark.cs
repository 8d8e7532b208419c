/*
 * Command that jumps to a named document bookmark. ShowDialog asks for the name and stores it as
 * the single Name property. Execute later reads that property, finds the bookmark in the document
 * and navigates to its display and then its page. GetDetails shows the same name, or nothing when
 * no name was ever set.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MiscellaneousPlugin.Properties;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
    public class GoToBookmark : PluginCommandClass<MiscellaneousPlugin>
    {
        public const string CommandID = "{C70982F1-9CBC-4462-9D78-F0569345A329}";
        public const string BookmarkNamePropertyName = "Name";

        public GoToBookmark()
            : base(CommandID, MiscResources.GotoBookmarkCommandName, MiscResources.GotoBookmarkCommandDescription, MiscResources.MiscelaneousGroupName, MiscResources.SubBookmark)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            string bname = GetBookmarkName(properties);
            Bookmark bookmark = this.Document.GetBookmarkByName(bname);
            // Nothing happens when the name matches no bookmark or the bookmark has an empty
            // display path.
            if ((bookmark != null) && (bookmark.PageSetPath != string.Empty))
            {
                Plugin.DisplayDocument.Application.Tools.NavigationHandler.GoToDisplay(bookmark.PageSetPath);
                Plugin.DisplayDocument.Application.Tools.NavigationHandler.GoToPage(bookmark.PageName);
            }
        }

        public override string GetDetails(List<IProperty> properties)
        {
            string name = GetBookmarkName(properties);
            // This is the same fallback value GetBookmarkName returns when no Name property
            // exists, so an unset command shows no details.
            if (name == "{2A5A8562-CEF1-4004-B39B-DF039A2347B3}")
                return string.Empty;
            else
                return name;
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            SetBookmarkDialog dialog = new SetBookmarkDialog(GetBookmarkName(properties));
            dialog.DialogText = this.Name;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Cancel returns false and leaves the list untouched, while OK replaces its whole
                // contents with one Name entry.
                properties.Clear();
                properties.Add(new PropertyClass(BookmarkNamePropertyName, dialog.BookmarkName));
                return true;
            }
            return false;
        }

        private string GetBookmarkName(List<IProperty> properties)
        {
            return GetPropertyValue(properties, BookmarkNamePropertyName, "{2A5A8562-CEF1-4004-B39B-DF039A2347B3}");
        }
    }
}
