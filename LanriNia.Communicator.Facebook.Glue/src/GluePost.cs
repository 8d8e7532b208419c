/*
 * Holds one post or comment as a record of ids, time, text and comment count, all set once through
 * the constructor. Only the attachment type, attachment value and like flag can change afterwards.
 */
using System;

namespace LanriNia.Communicator.Facebook.Glue
{
    internal class GluePost : LanriNia.Communicator.Facebook.Contracts.Interfaces.IGluePost
    {
        #region Implementation of the IGluePost Interface
        public string   PostId  { get; private set; }
        public string   ParentId { get; private set; }
        public string	UserId { get; private set; }
	    public string   TargetId { get; private set; }
	    public long     Timestamp { get; private set; }
	    public string   Message { get; private set; }

        /// <summary>
        /// Attachment type and value are not constructor arguments; they start empty and the
        /// creator must assign them after construction.
        /// </summary>
        public string	AttachmentType { get; set; }
        public string	AttachmentValue { get; set; }
	    public string   AttachmentText { get; private set; }

	    public int	    NumComments { get; private set; }
        public bool     IsComment { get; private set; }

        /// <summary>
        /// Unlike the other fields, this has a public setter, so the like flag can change after
        /// construction.
        /// </summary>
        public bool UserLikes { get; set; }
        #endregion

        #region constructor
        public GluePost(string postId, string parentId, string userId, string targetId, long timestamp, string message, string attachmentText, int numComments, bool isComment, bool userLikes)
        {
            PostId = postId;
            ParentId = parentId;
            UserId = userId;
            TargetId = targetId;
            Timestamp = timestamp;
            Message = message;
            AttachmentText = attachmentText;
            NumComments = numComments;
            IsComment = isComment;
            UserLikes = userLikes;

            AttachmentType = String.Empty;          
            AttachmentValue = String.Empty;
        }
        #endregion
    }
}
