/*
 * Turns a dynamic JSON user object from the Facebook client library into a GlueUser. Create reads
 * the id and name, asks BuildInfoString for a multi-line profile summary and ExtractLatestStatus
 * for the newest feed text, then passes these with the picture to the GlueUser constructor.
 * BuildInfoString selects members using the comma-separated lists in InfoFields and
 * ConnectionFields and labels each line through Translate.
 */
#region

using System;
using System.Linq;
using System.Text;
using Facebook;
using LanriNia.Communicator.Facebook.Glue.Properties;

#endregion

namespace LanriNia.Communicator.Facebook.Glue {
    internal static class PageFactory {
        private static readonly string SimpleFields = string.Empty;

        public static readonly string ConnectionFields = string.Empty;

        /// <summary>
        /// Static initializers run in textual order, so InfoFields must stay declared after the two
        /// strings it concatenates or it would read them before they are set.
        /// </summary>
        public static readonly string InfoFields = SimpleFields + ConnectionFields;

        /// <summary>
        /// Create a presentable and meaningful user
        /// </summary>
        internal static GlueUser Create(dynamic user) {
            string id = user.id;
            dynamic name = user.name;
            string info = BuildInfoString(user);

            string status = string.Empty;

            // Status stays empty when the user object has no feed member.
            if (user.feed != null) {
                status = ExtractLatestStatus(user.feed.data);
            }

            return new GlueUser(id, name, true, true, info, status, user.picture);
        }

        private static string BuildInfoString(JsonObject user) {
            StringBuilder builder = new StringBuilder();
            string[] fields = InfoFields.Split(new[] {','});
            string[] connections = ConnectionFields.Split(new[] {','});

            // Add the standard fields
            foreach (string field in user.GetDynamicMemberNames()) {
                if (fields.Contains(field)) {
                    StringBuilder temp = new StringBuilder();

                    // Connection fields hold a nested object rather than a plain value; a null one
                    // falls to the plain branch, where appending null adds nothing and the line is
                    // then skipped.
                    if (connections.Contains(field) && user[field] != null) {
                        JsonObject jsonObject = (user[field] as JsonObject);

                        // For example, a data array of two elements named A and B yields "A\nB\n";
                        // an object without data contributes only its own name.
                        if (jsonObject.ContainsKey("data")) {
                            var jsonArray = (JsonArray) jsonObject["data"];

                            foreach (JsonObject element in jsonArray) {
                                temp.Append(element["name"] + "\n");
                            }
                        }
                        else {
                            temp.Append(jsonObject["name"]);
                        }
                    }
                    else {
                        temp.Append(user[field]);
                    }

                    // Fields whose collected text is empty are omitted, so a field with no value
                    // produces no line.
                    if (temp.Length > 0) {
                        builder.AppendLine(string.Format("{0}: {1}", Translate(field), temp));
                    }
                }
            }

            return builder.ToString();
        }

        private static string ExtractLatestStatus(JsonArray feed) {
            string status = string.Empty;

            if(feed != null && feed.Count > 0) {
                // Only the first feed entry is read; a message wins over a story, and an entry
                // with neither leaves the status empty.
                dynamic result = feed.First();

                if(result.ContainsKey("message")) {
                    status = result.message;
                } else if (result.ContainsKey("story")) {
                    status = result.story;
                }
            }

            return status;
        }

        private static string Translate(string field) {
            // Known field keys map to display labels from Resources; any other key is returned
            // unchanged as its own label.
            switch (field) {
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

                default:
                    return field;
            }
        }
    }
}
