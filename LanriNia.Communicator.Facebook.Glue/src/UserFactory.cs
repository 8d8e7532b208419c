/*
 * Turns a dynamic Graph API user object into a GlueUser. Create reads the id, name and picture
 * directly, builds multi-line profile text through BuildInfoString, and takes the newest post text
 * from ExtractLatestStatus. BuildInfoString keeps only members named in InfoFields and reduces
 * connection members to their names, while Translate swaps each member name for a display label.
 */
using System;
using System.Dynamic;
using System.Linq;
using System.Text;
using LanriNia.Communicator.Facebook.Glue.Properties;
using global::Facebook;

namespace LanriNia.Communicator.Facebook.Glue
{
    static class UserFactory
    {
        public static readonly string ConnectionFields = "books,movies,music,location,likes";
        /// <summary>
        /// Static readonly fields are set in declaration order, so ConnectionFields already holds
        /// its value here. SimpleFields ends with a comma, so the joined list splits cleanly.
        /// </summary>
        public static readonly string InfoFields = SimpleFields + ConnectionFields;
        private const string SimpleFields = "about,birthday,relationship_status,political,religion,email,quotes,";
        /// <summary>
        /// Use this only to create short-lived GlueUser objects
        /// </summary>
        internal static GlueUser Create(dynamic user, bool isComplete)
        {
            string id = user.id;
            // The dynamic argument is bound at run time, so user must really be a JsonObject here.
            string info = BuildInfoString(user);
            
            // Stays empty when the user object has no posts member.
            string message = string.Empty;
            if (user.posts != null)
                message = ExtractLatestStatus(user.posts.data);

            return new GlueUser(id, user.name, false, isComplete, info, message, user.picture);               
        }

        private static string BuildInfoString(JsonObject user)
        {
            StringBuilder sb = new StringBuilder();
            string[] fields = UserFactory.InfoFields.Split(',');
            string[] connections = UserFactory.ConnectionFields.Split(',');

            // Lines come out in the order the members appear in user, not in the order of
            // InfoFields.
            foreach (string prop in user.GetDynamicMemberNames())
            {
                if (fields.Contains(prop))
                {
                    StringBuilder builder = new StringBuilder();
                    // A null connection falls through to the plain append below, which adds
                    // nothing, so that field is then skipped.
                    if (connections.Contains(prop) && user[prop] != null)
                    {
                        dynamic data = user[prop];
                        // Connection values come in three shapes: a plain string, a wrapper whose
                        // "data" list gives one entry name per line, or a single object such as
                        // location, whose name is used.
                        if(data is string)
                            builder.Append(data);
                        else
                        if (data.ContainsKey("data"))
                        {
                            JsonArray dataList = (JsonArray)data["data"];
                            foreach (JsonObject partner in dataList)
                            {
                                //not sure why some of these don't have names
                                if (partner.ContainsKey("name"))
                                    builder.Append(partner["name"] + "\n"); 
                            }
                        }
                        else
                            if (data.ContainsKey("name"))
                                builder.Append(data["name"]);
                    }
                    else
                        builder.Append(user[prop]);

                    // Empty values produce no line, and each kept field reads like "Label: value".
                    if (builder.Length > 0)
                        sb.AppendLine(string.Format("{0}: {1}", Translate(prop), builder));
                }
            }

            return sb.ToString();
        }



        /// <summary>
        /// Extracts the message or story of the most recently updated post in the feed
        /// </summary>
        private static string ExtractLatestStatus(JsonArray feed)
        {
            string latestStatus = string.Empty;
            // A post updated before this starting time is never chosen.
            DateTime lastUpdate = new DateTime(1970, 1, 1);
            foreach (dynamic post in feed)
            {
                string updateTime = post.updated_time;
                DateTime postedOn = DateTime.Parse(updateTime);
                // Only a strictly newer time replaces the pick, so among equal times the first
                // post wins. DateTime.Parse throws on an unreadable updated_time.
                if (lastUpdate.CompareTo(postedOn) < 0)
                {
                    if (post.ContainsKey("message"))
                        latestStatus = post.message;
                    else
                        if (post.ContainsKey("story"))
                        latestStatus = post.story;

                    // A newer post with neither message nor story still advances the time and
                    // leaves the earlier text in place.
                    lastUpdate = postedOn;
                }
            }
            return latestStatus;
        }

        private static string Translate(string field)
        {
            switch (field)
            {
                case "about":
                    return Resources.DisplayInfoAboutMe;
                case "birthday":
                    return Resources.DisplayInfoBirthday;
                case "books":
                    return Resources.DisplayInfoBooks;
                case "likes":
                    return Resources.DisplayInfoLikes;
                case "movies":
                    return Resources.DisplayInfoMovies;
                case "music":
                    return Resources.DisplayInfoMusic;
                case "political":
                    return Resources.DisplayInfoPolitical;
                case "quotes":
                    return Resources.DisplayInfoQuotes;
                case "relationship_status":
                    return Resources.DisplayInfoRelationshipStatus;
                case "religion":
                    return Resources.DisplayInfoReligion;
                case "tv":
                    return Resources.DisplayInfoTv;
                case "email":
                    return Resources.DisplayEmail;
                case "location":
                    return Resources.DisplayLocation;
            }
            // A name with no label falls back to the raw field name.
            return field;
        }

    }
}
