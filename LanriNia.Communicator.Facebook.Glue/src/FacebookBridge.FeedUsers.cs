/*
 * Collects every user named in a dynamic feed object: for each entry in its data collection, the
 * sender and any recipients under to.data are built by UserFactory and gathered into one list.
 */
namespace LanriNia.Communicator.Facebook.Glue
{
	using System;
	using System.Collections.Concurrent;
	using System.Collections.Generic;
	using System.Dynamic;
	using System.Linq;
	using System.Windows.Forms;

    using global::Facebook;

    using LanriNia.Communicator.Facebook.Contracts.Interfaces;


    public partial class FacebookBridge : IFacebookBridge
    {
        /// <summary>
        /// Users come back in feed order, each sender before its recipients; duplicates are kept,
        /// so someone in several entries appears several times.
        /// </summary>
        private List<IGlueUser> ExctractUsersFromFeed(dynamic feed)
        {
            var users = new List<IGlueUser>();

            foreach (var item in feed.data)
            {
                // A failure creating one user goes to HandleException and is skipped, so the
                // remaining entries still get read.
                try
                {
                    dynamic userFrom = UserFactory.Create(item.from, false);
                    // A null from the factory adds nothing.
                    if (userFrom != null)
                        users.Add(userFrom);
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                }

                // Entries without a to field add only their sender.
                if (item.to != null)
                {                    
                    foreach (var toUser in item.to.data)
                    {
                        try
                        {
                            dynamic user = UserFactory.Create(toUser, false);
                            if (user != null)
                                users.Add(user);
                        }
                        catch (Exception ex)
                        {
                            HandleException(ex);
                        }
                    }            
                }
            }
            
            return users;
        }
    }
}
