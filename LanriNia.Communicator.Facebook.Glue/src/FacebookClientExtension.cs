/*
 * Extension methods that turn the Facebook SDK's paged Graph API responses into one lazy sequence
 * of items, requesting further pages by offset while a response reports a next page.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.Glue
{
    public static class FacebookClientExtension
    {
        public const int MaxPageLimit = 100;

        public static IEnumerable<Object> GetAllPages(this global::Facebook.FacebookClient facebookClient, string request)
        {
            return facebookClient.GetAllPages(request, new Dictionary<string, object>(), MaxPageLimit);
        }

        public static IEnumerable<Object> GetAllPages(this global::Facebook.FacebookClient facebookClient, string request, Dictionary<string, object> options)
        {
            return facebookClient.GetAllPages(request, options, MaxPageLimit);
        }

        public static IEnumerable<Object> GetAllPages(this global::Facebook.FacebookClient facebookClient, string request, Dictionary<string, object> options, Int32 pageLimit)
        {
            // Writes limit and offset into the caller's options dictionary, which still holds them
            // after enumeration.
            options["limit"] = pageLimit;

            Boolean isNextPagePresent = true;
            int offset = 0;

            // Lazy: each page is requested only when enumeration reaches it. With pageLimit 100
            // the requests carry no offset, then offset 100, then 200, and so on.
            while (isNextPagePresent)
            {
                dynamic result = facebookClient.Get(request, options);
                foreach (var item in result.data)
                    yield return item;

                isNextPagePresent = IsNextPageAvailable(result);
                options["offset"] = offset += pageLimit;
            }
        }

        /// <summary>
        /// A response without paging raises RuntimeBinderException, caught here as false; paging
        /// without a next key also ends the loop.
        /// </summary>
        private static bool IsNextPageAvailable(dynamic response)
        {
            try
            {
                return response.paging.ContainsKey("next");
            }
            catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
            {
                return false;
            }
        }
    }
}
