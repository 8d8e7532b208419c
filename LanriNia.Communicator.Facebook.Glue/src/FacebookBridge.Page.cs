/*
 * Fetches a page's details and picture through the Graph client, builds a user object from the
 * result and passes it to the registered client callbacks. The logger brackets the work, and the
 * callbacks are read under _callbackLock.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Facebook;
using System.Dynamic;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;
using LanriNia.Communicator.Facebook.Contracts;

namespace LanriNia.Communicator.Facebook.Glue
{
    public partial class FacebookBridge : IFacebookBridge
    {
        private void RequestPageAsync(object parameter)
        {
            // The explicit cast throws if the parameter is not a string. A null id gets past the
            // cast and fails later inside the try.
            string id = (string)parameter;

            this._logger.BeginRequest("Page");

            IGlueUser newPage = null;

            try
            {
                string fields = "name,feed," + PageFactory.InfoFields;
                fields = fields.TrimEnd(',');

                dynamic parameters = new ExpandoObject();
                parameters.fields = fields;
                parameters.metadata = "1";
                parameters.limit="1";

                dynamic result = _facebookClient.Get(id.ToString(CultureInfo.InvariantCulture), parameters);

                parameters = new ExpandoObject();

                // A result whose metadata type is application gets the small picture. Every other
                // result gets the large one.
                if (result != null && result.metadata != null && result.metadata.type == "application")
                {
                    parameters.type = "small";
                }
                else
                {
                    parameters.type = "large";
                }

                parameters.redirect = "false";

                result.picture = _facebookClient.Get(id + "/picture", parameters);

                newPage = PageFactory.Create(result);
            }
            catch (Exception e)
            {
                HandleException(e);
            }

            // This sits outside the try, so the request is still timed and logged when an
            // exception was caught.
            this._logger.EndRequest();

            lock (_callbackLock)
            {
                if (_clientCallbacks == null)
                {
                    return;
                }
                // newPage stays null when any step in the try threw, so a failed request sends no
                // update.
                if (newPage!=null)
                {
                    _clientCallbacks.UpdateUserCallback(newPage.UserId, newPage, true);
                }
            }
        }
    }
}
