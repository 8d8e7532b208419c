// Stand-in for the Facebook web service's client (a sign-in service): no service is reached here, so nobody is signed in and every request fails.
namespace Facebook
{
    using System;
    using System.Collections.Generic;

    public class FacebookClient
    {
        public FacebookClient()
        {
        }

        public FacebookClient(string accessToken)
        {
            AccessToken = accessToken;
        }

        public string AccessToken { get; set; }
        public string AppId { get; set; }
        public string Version { get; set; }

        public object Get(string path)
        {
            return Get(path, null);
        }

        public object Get(object parameters)
        {
            return Get(string.Empty, parameters);
        }

        public object Get(string path, object parameters)
        {
            throw NotSignedIn(path);
        }

        public object Post(string path, object parameters)
        {
            throw NotSignedIn(path);
        }

        public object Delete(string path)
        {
            throw NotSignedIn(path);
        }

        /// <summary>The sign-in page: there is none, so a blank page.</summary>
        public Uri GetLoginUrl(IDictionary<string, object> parameters)
        {
            return new Uri("about:blank");
        }

        /// <summary>No page is ever the sign-in service's answer, so no result is read from a url.</summary>
        public bool TryParseOAuthCallbackUrl(Uri url, out FacebookOAuthResult result)
        {
            result = null;
            return false;
        }

        private static FacebookApiException NotSignedIn(string path)
        {
            return new FacebookApiException("Not signed in: the Facebook service is not available (request '" + path + "').");
        }
    }

    public class FacebookOAuthResult
    {
        public bool IsSuccess { get; internal set; }
        public string AccessToken { get; internal set; }
        public string ErrorDescription { get; internal set; }
    }

    public class FacebookApiException : Exception
    {
        public FacebookApiException(string message)
            : base(message)
        {
        }

        public string ErrorType { get; set; }
        public int ErrorCode { get; set; }
    }

    public class FacebookOAuthException : FacebookApiException
    {
        public FacebookOAuthException(string message)
            : base(message)
        {
        }
    }

    public class FacebookMediaObject
    {
        private byte[] _value;

        public string FileName { get; set; }
        public string ContentType { get; set; }

        public FacebookMediaObject SetValue(byte[] value)
        {
            _value = value;
            return this;
        }

        public byte[] GetValue()
        {
            return _value;
        }
    }
}
