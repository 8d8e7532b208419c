/*
 * Turns a dynamic Graph API page result into a GlueUser. Null id, name and about values become
 * empty strings before they reach the constructor.
 */
using System.Dynamic;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;

namespace LanriNia.Communicator.Facebook.Glue
{
    internal static class PageFactory
    {
        /// <summary>
        /// A comma-separated field list that RequestPageAsync appends after its own name and feed
        /// fields.
        /// </summary>
        internal static readonly string InfoFields = "id,name,about,bio,category,hours,likes,link,phone,username,website";

        internal static IGlueUser Create(dynamic sourcePage)
        {
            dynamic page = new ExpandoObject();

            page.id = sourcePage.id ?? string.Empty;
            page.name = sourcePage.name ?? string.Empty;
            page.about = sourcePage.about ?? string.Empty;
            page.bio = sourcePage.bio ?? string.Empty;
            page.category = sourcePage.category ?? string.Empty;
            page.likes = null;
            page.link = null;
            page.phone = null;
            page.username = null;
            page.website = null;

            return new GlueUser(page.id, page.name, true, true, page.about, string.Empty, null);
        }
    }
}
