/*
 * Turns one dynamic Facebook Graph post, parsed into JsonObject/JsonArray values, into GluePost
 * entries appended to a list the caller owns. Create is the entry point. It reads fields
 * dynamically, counts comments, checks whether the current user liked the post and formats
 * attachment text for supported types. It then adds the post itself, followed by one entry per
 * item in comments.data, each using the post id as parent. Timestamps become Unix seconds, and
 * unparsable ones become 0.
 */
using System;
using System.Collections.Generic;
using Facebook;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;
using LanriNia.Communicator.Facebook.Glue.Properties;

namespace LanriNia.Communicator.Facebook.Glue
{
    internal static class PostItemFactory
    {
        /// <summary>
        /// Posts whose type is listed here add no entries at all, not even for their comments.
        /// </summary>
        private static readonly List<string> IgnoredTypes = new List<string>{"checkin"};
        /// <summary>
        /// Only these types get attachment text, and each one has its own case in
        /// AttachmentFormatter, so Create never reaches that switch's default branch.
        /// </summary>
        private static readonly List<string> SupportedAttachments = new List<string> { "video", "photo", "link", "nolist" };
        internal static void Create(dynamic post, List<IGluePost> result, string currentUserId)
        {
            // Anything that is not a JSON object, such as null or an array, is skipped and leaves
            // result unchanged.
            if (!(post is JsonObject))
            {
                return;
            }

            if (IgnoredTypes.Contains(post.type))
            {
                return;
            }

            string parentId = post.id;
            string name = post.from.name;
            string originalParentId = null;
            if (post.to != null)
            {
                // Only the first recipient in to.data is read, and its id becomes
                // originalParentId.
                JsonArray data = (JsonArray) post.to.data;
                JsonObject toObject = (JsonObject) data[0];
                originalParentId = (string)toObject["id"];
            }
            long createdAtUnix = ConvertTimestampToUnixLong(post.created_time);
            string message = string.Empty;
            if (post.message != null)
            {
                message = post.message;
            }

            string attachmentData = string.Empty;
            if (SupportedAttachments.Contains(post.type))
            {
                attachmentData = AttachmentFormatter(post);

            }

            // summary.total_count is preferred because it can exceed the number of comments
            // returned; otherwise the returned data items are counted.
            int totalNumberOfComments = 0;
            if (post.comments != null)
            {
                if (post.comments.summary != null)
                {
                    totalNumberOfComments = ((int) TypeCaster.ParseFieldToLong(post.comments.summary.total_count));
                }
                else if (post.comments.data is JsonArray)
                {
                    totalNumberOfComments = post.comments.data.Count;
                }
            }

            bool weLikePost = false;
            if (post.likes != null && post.likes.data != null)
            {
                foreach (var like in post.likes.data)
                {
                    // Ids are compared as values, and the loop stops at the first match.
                    if (like.id == currentUserId)
                    {
                        weLikePost = true;
                        break;
                    }
                }
            }
            // The post uses its own id as both id and parent id, and passes false to mark it as a
            // post rather than a comment.
            result.Add(new GluePost(parentId, parentId, name, originalParentId, createdAtUnix, message, attachmentData, totalNumberOfComments, false, weLikePost));
            CreateComments(parentId, post.comments, ref result);
        }

        internal static void CreateComments(string parentId, dynamic comments, ref List<IGluePost> result)
        {
            if (comments != null && comments.data != null)
            {
                foreach (var e in comments.data)
                {
                    string id = e.id;
                    // from.id may arrive as a long or a string, and GetId turns either into a
                    // string.
                    string fromId = GetId(e.from.id);
                    string message = e.message;
                    long createdAt = ConvertTimestampToUnixLong(e.created_time);

                    // Comments pass the sender id where posts pass the sender name, and they have
                    // no recipient, attachment or comment count.
                    result.Add(new GluePost(id, parentId, fromId, null, createdAt, message, null, 0, true, false));
                }
            }
        }

        private static string GetId(dynamic idField)
        {
            if (idField is long)
            {
                return idField.ToString();
            }
            return (string)idField;
        }

        /// <summary>
        /// Parses the timestamp with the current culture, converts it to UTC and returns whole
        /// seconds since 1970-01-01 UTC, so "1970-01-01T00:01:40+0000" gives 100. Null or
        /// unparsable input returns 0.
        /// </summary>
        private static long ConvertTimestampToUnixLong(string timestamp)
        {
            try
            {
                DateTime dt = DateTime.Parse(timestamp);
                TimeSpan ts = dt.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                return (long)ts.TotalSeconds;
            }
            catch (Exception)
            {
                return 0;
            }
        } 

        /// <summary>
        /// Each result starts with a newline and then gives a resource header and the post name.
        /// Photo puts caption and description on one line, while link and video put the description
        /// before the caption.
        /// </summary>
        private static string AttachmentFormatter(dynamic post)
        {
            string result;
            switch ((string) post.type)
            {
                case "photo":
                    string photoHeader = Resources.DisplayAlbum;
                    result = String.Format("\n" + photoHeader + ": {0}\n{1} {2}", post.name, post.caption, post.description);
                    break;
                case "link":
                    string linkHeader = Resources.DisplayLink;
                    result = String.Format("\n" + linkHeader + ":{0}\n{1}:\n{2}", post.name, post.description, post.caption);
                    break;
                case "video":
                    string videoHeader = Resources.DisplayVideo;
                    result = String.Format("\n" + videoHeader + ": {0}\n{1}:\n{2}", post.name, post.description, post.caption);
                    break;
                case "nolist":
                    result = String.Format("\n{0}\n{1}", post.name, post.description);
                    break;
                default:
                    string header = Resources.DisplayAttachmentFormatString;
                    result = String.Format(header, post.name, post.caption, post.description);
                    break;
            }
            return result;
        }
    }
}
