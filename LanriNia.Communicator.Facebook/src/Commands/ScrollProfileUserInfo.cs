/*
 * Scroll command for a view that shows one item at a time. It reports a button count of 1, calls
 * the document with a fixed count in its SetScrolling override, and then refreshes the buttons
 * itself.
 */
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginUtilities.Commands;

namespace LanriNia.Communicator.Facebook.Commands
{
    class ScrollProfileUserInfo : DetailedScrollCommand<FacebookDocument>
    {
        public const string CommandId = "{8D4F4B4A-64CF-4d78-B5EF-49EB4D172A0A}";

        public ScrollProfileUserInfo() :
            base(CommandId, Resources.CommandScrollProfileUserInfoName, Resources.CommandScrollProfileUserInfoDescription, Resources.MainGroupName, Resources.SubProfile)
        {
            // The only ID registered here is also the scroll view button ID.
            _idsToRefresh.Add("{5422F4C1-D979-4b72-ACFA-D58B3B26A6F6}");
        }

        protected override string GetScrollViewButtonID()
        {
            return "{5422F4C1-D979-4b72-ACFA-D58B3B26A6F6}";
        }

        protected override int GetScrollViewButtonCount()
        {
            //A special case since we can only display one item at the time
            return 1;
        }

        protected override bool SetScrolling(ScrollType type, int numberOfLinesToScroll, int buttonCount)
        {
            // The incoming buttonCount is not used here, and a fixed 5 is passed instead. The
            // document's return value is discarded, so this override returns true in every case.
            Document.SetScrolling(type, numberOfLinesToScroll, 5, GetScrollViewButtonID());

            //Refresh the buttons
            UpdateButtons();
            return true;
        }
    }
}
