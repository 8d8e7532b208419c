/*
 * Signature for a topic change, carrying the conversation id and new topic as BSTRs.
 */
using System.Runtime.InteropServices;

namespace DranoVo
{
    [TypeIdentifier("162f726e-dbb3-4259-a84f-0d9cdd867067", "DranoVo._ISkypeEvents_OnConversationTopicChangedEventHandler")]
    public delegate void _ISkypeEvents_OnConversationTopicChangedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string ConversationId, [In, MarshalAs(UnmanagedType.BStr)] string newTopic);
}
