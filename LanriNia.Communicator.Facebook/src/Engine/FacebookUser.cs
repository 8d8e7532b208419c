/*
 * Holds one user or page as a serializable record that is read-only from outside. It is built
 * either from raw values or from an IGlueUser, together with a list of picture URLs.
 * GetPicturePath walks those URLs in order and returns the first one already cached, queuing each
 * uncached URL it passes. It returns a placeholder image when none is cached.
 */
using System;
using System.IO;

using LanriNia.Communicator.Facebook.Contracts;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;
using LanriNia.Communicator.Facebook.Properties;

namespace LanriNia.Communicator.Facebook.Engine
{
	[Serializable]
	class FacebookUser
	{
		#region Private vars
		private string[] _pictureUrls;
		#endregion

		#region Constructor
		public FacebookUser(string userId, string name)
		{
			UserId = userId;
			Name = name;

			IsPage = false;
			IsComplete = false;
			Info = string.Empty;
			Status = string.Empty;
			// An empty array rather than null lets GetPicturePath skip its loop and go straight to
			// the placeholder.
			_pictureUrls = new string[0];
		}

		public FacebookUser(string userId, string name, bool isPage, bool isComplete,
		                    string userInfo, string statusMessage, string[] pictureRefs)
		{
			UserId = userId;
			Name = name;
			IsPage = isPage;
			IsComplete = isComplete;
			Info = userInfo;
			Status = statusMessage;
			_pictureUrls = pictureRefs;
		}

		public FacebookUser(IGlueUser user)
		{
			UserId = user.UserId;
			Name = user.Name;
			IsPage = user.IsPage;
			IsComplete = user.IsComplete;
			Info = user.Info;
			Status = user.Status;
			_pictureUrls = user.PictureUrls;
		}
		#endregion

		#region Public properties
		public string UserId { get; private set; }
		public string Name { get; private set; }
		public bool IsPage { get; private set; }
		public bool IsComplete { get; private set; }
		public string Info { get; private set; }
		public string Status { get; private set; }
		#endregion

		public string GetPicturePath()
		{
			// The rank falls as the URL count grows: one URL gives 10 and three give 8. Each URL
			// queued in this call gets the same rank.
			int rank = 10 - _pictureUrls.Length + 1;

			foreach (var pictureUrl in _pictureUrls)
			{
				if (CacheManager.HasPictureUrlInCache(pictureUrl))
					return CacheManager.GetPictureFilename(pictureUrl);

				CacheManager.QueuePicture(pictureUrl, CacheManager.GetPictureFilename(pictureUrl), rank);
			}

			return Path.Combine(FacebookDocument.ProgramDir, "resources\\questionmark.gif");
		}
	}
}
