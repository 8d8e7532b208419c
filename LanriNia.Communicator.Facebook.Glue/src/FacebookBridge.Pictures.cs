/*
 * Fetches the photos of one album, turns each into a GlueAlbumPicture and reports it to the
 * registered client callbacks. A failed request goes to HandleException and leaves the list null,
 * so the client then gets a failure callback. All callbacks run under _callbackLock.
 */
using System;
using System.Collections.Generic;
using Facebook;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;

namespace LanriNia.Communicator.Facebook.Glue
{
    /// <summary>
    /// <inheritdoc />
    /// Facebook Bridge "glues" Interface for third party libraries to other types. The "Glue" term isn't a real glue ;-).
    /// It is necessary that the third party library has a .NET4+ framework and not .NET2 or .NET35 !!!!
    /// </summary>
    public partial class FacebookBridge : IFacebookBridge
    {
        private void RequestPicturesAsync(object parameter)
        {
            string albumId = (String)parameter;
            _logger.BeginRequest("Picture in album");

            IEnumerable<object> pictures = null;

            try
            {
                pictures = _facebookClient.GetAllPages(albumId + "/photos");
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }

            // Runs even after a failure, because the exception is caught above.
            _logger.EndRequest();

            lock (_callbackLock)
            {
                // If no client is registered by the time the request finishes, the results are
                // dropped without any callback.
                if (_clientCallbacks == null)
                {
                    return;
                }

                if (pictures != null)
                {
                    var picIds = new List<string>();

                    foreach (dynamic picture in pictures)
                    {
                        string picName = picture.name ?? string.Empty;
                        string fromId = picture.from.id;
                        string picId = picture.id;
                        string created = picture.created_time;
                        DateTime dateTime = DateTime.Parse(created);
                        string pic = picture.picture; //thumbnail
                        string source = picture.source; //big

                        // The image URLs are passed with the large source first and the thumbnail
                        // second.
                        var newPicture = new GlueAlbumPicture(picId, fromId, picName, dateTime, new string[] { source, pic });
                        _clientCallbacks.UpdatePictureCallback(newPicture);

                        picIds.Add(picId);
                    }

                    // Each picture has already been sent one by one. This summary lists their ids
                    // in the order they were received.
                    _clientCallbacks.RequestPicturesCallback(true, albumId, picIds);
                }
                else
                {
                    _clientCallbacks.RequestPicturesCallback(false, albumId, null);
                }
            }
        }
    }
}
