/*
 * Scroll command whose constructor records three button type IDs in the inherited _idsToRefresh
 * list. It passes each scroll request straight to FacebookDocument.SetScrolling, tagged with the
 * scroll view button ID.
 */
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginUtilities.Commands;

namespace LanriNia.Communicator.Facebook.Commands
{
    class ScrollEvents : DetailedScrollCommand<FacebookDocument>
    {
        public const string CommandId = "{3A82F716-E374-46c0-8CEE-A10A9DC429D3}";

        public ScrollEvents() :
            base(CommandId, Resources.CommandScrollEventsName, Resources.CommandScrollEventsDescription, Resources.MainGroupName, Resources.SubEvents)
        {
            // The first of the three IDs is the scroll view button ID returned below.
            _idsToRefresh.Add("{3348EACA-D223-42e1-BB4D-696BAF4BB44A}");
            _idsToRefresh.Add("{5F331632-3DF9-4627-808F-CCB210A7B2CD}");
            _idsToRefresh.Add("{FE3A0D01-98E8-4796-B0BC-5C68DB0FBB2D}");
        }

        protected override string GetScrollViewButtonID()
        {
            return "{3348EACA-D223-42e1-BB4D-696BAF4BB44A}";
        }

        protected override bool SetScrolling(ScrollType type, int numberOfLinesToScroll, int buttonCount)
        {
            // Returns whatever the document reports, so a false result goes back to the caller
            // unchanged.
            return Document.SetScrolling(type, numberOfLinesToScroll, buttonCount, GetScrollViewButtonID());
        }
    }
}
