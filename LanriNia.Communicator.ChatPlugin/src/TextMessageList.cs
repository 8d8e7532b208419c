using System.Collections.Generic;

namespace LanriNia.Communicator.ChatPlugin
{
    /// <summary>
    /// Conversation history with one contact, together with how its messages are split over the
    /// run-view pages that show them.
    /// </summary>
    public class TextMessageList : List<TextMessage>
    {
        List<RunViewMessagePartsForPage> _splits = new List<RunViewMessagePartsForPage>();

        /// <summary>
        /// Forgets every page's split, so that the messages are split anew when next shown.
        /// </summary>
        public void ResetAllSplits()
        {
            _splits.Clear();
        }
    }
}
