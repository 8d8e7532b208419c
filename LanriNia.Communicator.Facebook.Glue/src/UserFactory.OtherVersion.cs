/*
 * Turns a dynamic Graph API user result into a GlueUser that carries only its id and name. Each
 * requested field is first copied with null replaced by an empty string.
 */
using LanriNia.Communicator.Facebook.Contracts.Interfaces;

namespace LanriNia.Communicator.Facebook.Glue
{
    internal static class UserFactory
    {
        /// <summary>
        /// A comma-separated Graph field list for user requests, in the same form as
        /// PageFactory.InfoFields.
        /// </summary>
        internal static readonly string InfoFields = "id,name,email,first_name,middle_name,last_name,birthday,gender,hometown,interested_in,location,relationship_status,timezone,updated_time,verified,religion,political";

        internal static IGlueUser Create(dynamic sourceUser)
        {
            dynamic user = new System.Dynamic.ExpandoObject();

            // Each ?? maps a null source value to an empty string, so the copy holds no nulls.
            // Values that are not null are copied unchanged, whatever their type.
            user.id = sourceUser.id ?? string.Empty;
            user.name = sourceUser.name ?? string.Empty;
            user.email = sourceUser.email ?? string.Empty;
            user.firstName = sourceUser.first_name ?? string.Empty;
            user.middleName = sourceUser.middle_name ?? string.Empty;
            user.lastName = sourceUser.last_name ?? string.Empty;
            user.birthday = sourceUser.birthday ?? string.Empty;
            user.gender = sourceUser.gender ?? string.Empty;
            user.hometown = sourceUser.hometown ?? string.Empty;
            user.interestedIn = sourceUser.interested_in ?? string.Empty;
            user.location = sourceUser.location ?? string.Empty;
            user.relationshipStatus = sourceUser.relationship_status ?? string.Empty;
            user.timezone = sourceUser.timezone ?? string.Empty;
            user.updatedTime = sourceUser.updated_time ?? string.Empty;
            user.verified = sourceUser.verified ?? string.Empty;
            user.religion = sourceUser.religion ?? string.Empty;
            user.politicalOpinion = sourceUser.political ?? string.Empty;

            // Only id and name go to the constructor. A source with a null id arrives here as an
            // empty string.
            return new GlueUser(user.id, user.name);
        }
    }
}
