/*
 * Posts a JPEG picture with a message to the current user's photos through the Facebook client,
 * then notifies any registered callbacks. It also turns a feed's data items into a list of posts.
 * Errors in both paths go to HandleException instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;

using Facebook;

using LanriNia.Communicator.Facebook.Contracts.Interfaces;

namespace LanriNia.Communicator.Facebook.Glue {
    public partial class FacebookBridge : IFacebookBridge {
        /// <summary>
        /// Reads param's first and second members through dynamic binding, so a missing member
        /// throws before the try block.
        /// </summary>
        private void UploadPictureAsync(object param) {
            byte[] pictureBytes = ((dynamic)param).first;
            string message = ((dynamic)param).second;
            _logger.BeginRequest("Upload Picture");

            var imageFile = new FacebookMediaObject {
                FileName = "foo.jpg",
                ContentType = "image/jpeg"
            };
            imageFile.SetValue(pictureBytes);

            try {
                dynamic parameters = new ExpandoObject();
                parameters.message = message;
                parameters.image = imageFile;

                _facebookClient.Post("/me/photos", parameters);
            } catch(Exception ex) {
                HandleException(ex);
            }

            // The callback fires even after a failed post; the lock keeps other code holding
            // _callbackLock from changing _clientCallbacks between check and call.
            lock(_callbackLock) {
                if(_clientCallbacks != null) {
                    _clientCallbacks.UploadPictureCallback();
                }
            }
        }

        private List<IGluePost> ExctractPostsFromFeed(dynamic feed) {
            List<IGluePost> result = new List<IGluePost>();
            foreach(dynamic item in feed.data) {
                try {
                    // A failing item is handled and skipped, so the remaining feed items still
                    // load.
                    PostItemFactory.Create(item, result, _currentUserId);
                } catch(Exception ex) {
                    HandleException(ex);
                }
            }

            return result;
        }
    }
}
