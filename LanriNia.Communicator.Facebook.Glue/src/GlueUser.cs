/*
 * Holds a user or page record whose fields are fixed at construction. The short constructor builds
 * a minimal record with no pictures. The full one also takes info, status and a picture that may
 * be absent, a plain string or an object carrying data.url.
 */
namespace LanriNia.Communicator.Facebook.Glue
{
    internal class GlueUser : LanriNia.Communicator.Facebook.Contracts.Interfaces.IGlueUser
    {
        #region Implementation of the IGlueUser Interface
        public string	UserId { get; private set; }
        public string	Name { get; private set; }

        public bool	    IsPage { get; private set; }
        public bool	    IsComplete { get; private set; }

        public string	Info { get; private set; }
        public string	Status { get; private set; }
        public string[] PictureUrls { get; private set; }
        #endregion

        #region constructors
        //passing no picture reference will result in no url
        public GlueUser(string userId, string name)
        {
            UserId          = userId;
            Name            = name;
            IsPage          = false;
            // The short form always marks the record as incomplete and not a page; Status stays
            // null while Info becomes empty.
            IsComplete      = false;

            Info            = string.Empty;
            PictureUrls     = new string[0];
        }

        //passing no picture reference will result in no url
        public GlueUser(string userId, string name, bool isPage, bool isComplete, string userInfo, string statusMessage, dynamic picture)
        {
            UserId      = userId;
            Name        = name;
            IsPage      = isPage;
            IsComplete  = isComplete;
            Info        = userInfo;
            Status      = statusMessage;

            // Any failure while reading the picture falls back to an empty list instead of
            // throwing, such as an object without data.url.
            try
            {
                if (picture == null)
                {
                    PictureUrls = new string[0];
                }
                else if (picture is string)
                {
                    PictureUrls = new string[1] { (string)picture };
                }
                else
                {
                    // The dynamic member lookup runs at run time, so an object shaped { data: {
                    // url: u } } yields the one-element array [u].
                    PictureUrls = new string[1] { (string)picture.data.url };
                }
            }
            catch
            {
                PictureUrls = new string[0];
            }
        }
        #endregion
    }
}
