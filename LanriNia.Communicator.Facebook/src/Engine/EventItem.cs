/*
 * Holds one calendar event as a serializable record copied from an IGlueEvent, with start and end
 * stored as seconds since 1970. The string helpers turn those counts into local-time text.
 * GetPicturePath returns the cached image file or, when the image is not cached yet, queues a
 * download and returns a placeholder image.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;

namespace LanriNia.Communicator.Facebook.Engine
{
	[Serializable]
	public class EventItem
	{
		#region Constructor
		public EventItem()
		{
			// Attending starts as an empty list here, while every other field stays at its
			// default.
			Attending = new List<string>();
		}

		public EventItem(IGlueEvent glueEvent)
		{
			Creator = glueEvent.Creator;
			Description = glueEvent.Description;
			Location = glueEvent.Location;
			Name = glueEvent.Name;
			StartTime = glueEvent.StartTime;
			EndTime = glueEvent.EndTime;
			Id = glueEvent.Id;
			Attending = glueEvent.Attending;
			RsvpStatus = glueEvent.RsvpStatus;
			PictureUrl = glueEvent.PictureUrl;
		}
		#endregion

		#region Public properties
		public string Creator { get; set; }
		public string Description { get; set; }
		public string Location { get; set; }
		public string Name { get; set; }
		public long StartTime { get; set; }
		public long EndTime { get; set; }
		public string Id { get; set; }
		public List<string> Attending { get; set; }
		public string RsvpStatus { get; set; }
		public string PictureUrl { get; set; }
		#endregion

		public string StartTimeString()
		{ return _makeDateTime(StartTime).ToString(CultureInfo.InvariantCulture); }
		public string EndTimeString()
		{ return _makeDateTime(EndTime).ToString(CultureInfo.InvariantCulture); }
		public string GetPicturePath()
		{
			if (PictureUrl != null)
			{
				if (CacheManager.HasPictureUrlInCache(PictureUrl))
					return CacheManager.GetPictureFilename(PictureUrl);

				// The picture is queued with rank 10 under the same filename that the cache lookup
				// uses, and the placeholder is returned for this call.
				CacheManager.QueuePicture(PictureUrl, CacheManager.GetPictureFilename(PictureUrl), 10);
			}

			return Path.Combine(FacebookDocument.ProgramDir, "resources\\questionmark.gif");
		}

		#region Private methods
		/// <summary>
		/// The base date has unspecified kind, which ToLocalTime treats as UTC. For example, time
		/// 3600 gives 1970-01-01 01:00, which becomes 1969-12-31 16:00 before local conversion.
		/// </summary>
		private DateTime _makeDateTime(long time)
		{
			DateTime epochTime = new DateTime(1970, 1, 1).AddSeconds(time).AddHours(-9); // FB returns times with 9 hours extra

			return epochTime.ToLocalTime();
		}
		#endregion
	}
}
