/*
 * Builds and fills a dictionary of GlueEvent records, keyed by event id, from Facebook JSON
 * responses. InitFields runs first over an array of event entries. It creates one record per new
 * id that has both an id and an RSVP status, and returns those ids as a comma-separated string.
 * FillFields then reads an object keyed by event id and copies owner, name, description, times,
 * place, attendees and picture into the matching records. Ids that InitFields did not create are
 * skipped, so the two calls share the same dictionary and must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LanriNia.Communicator.Facebook.Glue;
using Facebook;

namespace LanriNia.Communicator.Facebook.Glue
{
    static class EventFactory
    {
        /// <summary>
        /// Initiatate events
        /// </summary>
        internal static string InitFields(JsonArray data, ref Dictionary<String, GlueEvent> eventItems)
        {
            // Each accepted id is appended with a trailing comma, and the final comma is trimmed
            // on return: ids "1" and "2" give "1,2", and no accepted ids give an empty string.
            StringBuilder eventStr = new StringBuilder();
            string id, rsvp;
            // The cast relies on JsonArray being a List<object>; elements that are not JSON
            // objects are ignored.
            foreach (dynamic obj in (List<object>)data)
            {
                if (obj is JsonObject)
                {
                    id = TypeCaster.ParseFieldToString(obj.id);
                    rsvp = TypeCaster.ParseFieldToString(obj.rsvp_status);
                    // Entries lacking an id or an rsvp_status are dropped. A repeated id keeps its
                    // first RSVP status and is not appended to the string again.
                    if (!string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(rsvp)
                        && eventItems.ContainsKey(id) == false)
                    {
                        eventItems.Add(id, new GlueEvent());
                        eventItems[id].Id = id;
                        eventItems[id].RsvpStatus = rsvp;
                        eventStr.Append(id);
                        eventStr.Append(',');
                    }
                }
            }
            return eventStr.ToString().TrimEnd(',');
        }
        /// <summary>
        /// Populate GlueEvent's attribute
        /// </summary>
        internal static void FillFields(JsonObject eventObjects, ref Dictionary<String, GlueEvent> eventItems)
        {

            object obj;
            GlueEvent evt;
            string dynamicFieldName, time;
            dynamic place;
            JsonArray attendingList;
            string attendingProfileId;

            // Each member name of eventObjects is treated as an event id. Only ids already in
            // eventItems whose value is a JSON object are filled.
            foreach (string id in eventObjects.GetDynamicMemberNames())
            {
                obj = eventObjects[id];
                if (obj is JsonObject
                    && eventItems.ContainsKey(id))
                {
                    evt = eventItems[id];
                    // Fields are matched by name, and names outside the switch have no effect. A
                    // field absent from the response leaves the record's existing value unchanged.
                    foreach (dynamic field in ((dynamic)obj).GetDynamicMemberNames())
                    {
                        dynamicFieldName = (string)field;
                        switch (dynamicFieldName)
                        {
                            case "owner":
                                // Creator is set only when owner is a JSON object, taken from its
                                // name member.
                                if (((dynamic)obj).owner != null
                                    && ((dynamic)obj).owner is JsonObject)
                                {
                                    evt.Creator = TypeCaster.ParseFieldToString(((dynamic)obj).owner.name);
                                }
                                break;
                            case "name":
                                evt.Name = TypeCaster.ParseFieldToString(((dynamic)obj)[dynamicFieldName]);
                                break;
                            case "description":
                                evt.Description = TypeCaster.ParseFieldToString(((dynamic)obj)[dynamicFieldName]);
                                break;
                            case "start_time":
                                time = TypeCaster.ParseFieldToString(((dynamic)obj)[dynamicFieldName]);
                                evt.StartTime = TypeCaster.ConvertTimestampToUnixLong(time);
                                // The offset is added after conversion, so StartTime and EndTime
                                // are both shifted by the same 32400 seconds, which is nine hours.
                                evt.StartTime += 32400;    //convert utc to korean standard time.
                                break;
                            case "end_time":
                                time = TypeCaster.ParseFieldToString(((dynamic)obj)[dynamicFieldName]);
                                evt.EndTime = TypeCaster.ConvertTimestampToUnixLong(time);
                                evt.EndTime += 32400;    //convert utc to korean standard time.
                                break;
                            case "place":
                                place = ((dynamic)obj)[dynamicFieldName];
                                // Only null is checked here; place is then indexed by "name"
                                // whatever its JSON type.
                                if (place != null)
                                {
                                    evt.Location = TypeCaster.ParseFieldToString(place["name"]);
                                }
                                break;
                            case "attending":
                                if (((dynamic)obj).attending != null
                                    && ((dynamic)obj).attending is JsonObject
                                    && ((dynamic)obj).attending.data != null
                                    && ((dynamic)obj).attending.data is JsonArray)
                                {
                                    attendingList = ((dynamic)obj).attending.data;
                                    // Attendee ids are added in response order without removing
                                    // duplicates, and null or non-object entries are skipped.
                                    foreach (dynamic prof in (List<object>)attendingList)
                                    {
                                        if (prof != null && prof is JsonObject)
                                        {
                                            attendingProfileId = TypeCaster.ParseFieldToString(prof.id);
                                            evt.Attending.Add(attendingProfileId);
                                        }
                                    }
                                }
                                break;
                            case "picture":
                                // PictureUrl is read from picture.data.url only when both picture
                                // and its data are JSON objects; otherwise it keeps its previous
                                // value.
                                if (((dynamic)obj).picture is JsonObject
                                    && ((dynamic)obj).picture.data is JsonObject)
                                {
                                    evt.PictureUrl = TypeCaster.ParseFieldToString(((dynamic)obj).picture.data.url);
                                }
                                break;
                        }
                    }
                }
            }
        }
    }
}
