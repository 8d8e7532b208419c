/*
 * Holds one event's creator, description, location, name, start and end times as longs, id,
 * attendee list, RSVP status and picture URL. The properties can be set only from within this
 * assembly.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;

namespace LanriNia.Communicator.Facebook.Glue
{
	internal class GlueEvent : IGlueEvent
	{
	    /// <summary>
	    /// Leaves every field at its default except Attending, which starts as an empty list so
	    /// code filling the event through the setters can add attendees right away.
	    /// </summary>
	    internal GlueEvent()
		{
			Attending = new List<string>();
		}

		public GlueEvent(string creator, string description, string location, string name, long startTime, long endTime, string id, List<string> attending, string rsvpStatus, string pictureUrl)
		{
			Creator = creator;
			Description = description;
			Location = location;
			Name = name;
			StartTime = startTime;
			EndTime = endTime;
			Id = id;
			// The given list is stored as is, not copied, and a null argument leaves Attending
			// null, unlike the parameterless constructor.
			Attending = attending;
			RsvpStatus = rsvpStatus;
			PictureUrl = pictureUrl;
		}

        public string Creator { get; internal set; }
        public string Description { get; internal set; }
		public string Location { get; internal set; }
		public string Name { get; internal set; }
		public long StartTime { get; internal set; }
		public long EndTime { get; internal set; }
		public string Id { get; internal set; }
	    public List<string> Attending { get; internal set; }
	    public string RsvpStatus { get; internal set; }
	    public string PictureUrl { get; internal set; }
	}
}
