/*
 * Holds one post or comment as a serializable record, built from separate values or copied from an
 * IGluePost. Ids, author, target, timestamp, text and comment count are fixed at construction and
 * exposed read-only. Only the like flag and the attachment type and value can change afterwards.
 */
using System;

using LanriNia.Communicator.Facebook.Contracts.Interfaces;

namespace LanriNia.Communicator.Facebook.Engine
{
	[Serializable]
	public class PostItem
	{
		#region Constructor
		public PostItem(string postId, string parentId, string userId,
		                string targetId, long timestamp, string message,
		                string attachmentText, int numComments, bool isComment,
		                bool userLikes)
		{
			_postId = postId;
			// ScrollManager.PostListIdentifier keys comment lists by this value, so comments that
			// share a ParentId share one scroll position.
			_parentId = parentId;
			_userId = userId;
			_targetId = targetId;
			_timestamp = timestamp;
			_message = message;
			_attachmentText = attachmentText;
			_numComments = numComments;
			_isComment = isComment;
			_userLikes = userLikes;

			// This constructor takes no attachment type or value. Both start as empty strings
			// rather than null, and the setters can fill them in later.
			_attachmentType = string.Empty;
			_attachmentValue = string.Empty;
		}

		public PostItem(IGluePost post)
		{
			_postId = post.PostId;
			_parentId = post.ParentId;
			_userId = post.UserId;
			_targetId = post.TargetId;
			_timestamp = post.Timestamp;
			_message = post.Message;
			_attachmentText = post.AttachmentText;
			_numComments = post.NumComments;
			_isComment = post.IsComment;
			_userLikes = post.UserLikes;
			_attachmentType = post.AttachmentType;
			_attachmentValue = post.AttachmentValue;
		}
		#endregion

		#region Private vars
		private readonly string _postId;
		private readonly string _parentId;
		private readonly string _userId;
		private readonly string _targetId;
		private readonly long _timestamp;
		private readonly string _message;
		private readonly string _attachmentText;
		private readonly int _numComments;
		private readonly bool _isComment;
		/// <summary>
		/// These three fields are not readonly because their properties have setters. This lets a
		/// like or an attachment be updated in place without rebuilding the post.
		/// </summary>
		private bool _userLikes;
		private string _attachmentType;
		private string _attachmentValue;
		#endregion

		#region Public properties
		public string PostId
		{
			get { return _postId; }
		}

		public string ParentId
		{
			get { return _parentId; }
		}

		public string UserId
		{
			get { return _userId; }
		}

		public string TargetId
		{
			get { return _targetId; }
		}

		public long Timestamp
		{
			get { return _timestamp; }
		}

		public string Message
		{
			get { return _message; }
		}

		public string AttachmentText
		{
			get { return _attachmentText; }
		}

		public int NumComments
		{
			get { return _numComments; }
		}

		public bool IsComment
		{
			get { return _isComment; }
		}

		public bool UserLikes
		{
			get { return _userLikes; }
			set { _userLikes = value; }
		}

		public string AttachmentType
		{
			get { return _attachmentType; }
			set { _attachmentType = value; }
		}

		public string AttachmentValue
		{
			get { return _attachmentValue; }
			set { _attachmentValue = value; }
		}
		#endregion
	}
}
