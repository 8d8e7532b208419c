/*
 * Gives access to the signed-in user's online status, mood message, names and picture by handing
 * each call to an injected ISkypeWrapper or IPictureManager. The constructor subscribes to the
 * wrapper's status and mood-message events. It raises them again as StatusChanged and
 * StatusMessageChanged, with this object as sender and empty arguments, so listeners never get the
 * wrapper's own arguments.
 */
using System;
using System.ComponentModel.Composition;

using LanriNia.Communicator.SkypeContracts;
using LanriNia.Communicator.SkypeEngine.Skype;
using LanriNia.Communicator.SkypeEngine.Utilities;

namespace LanriNia.Communicator.SkypeEngine {
    [Export(typeof(ISkypeUser))]
    public class SkypeUser : ISkypeUser {
        private readonly ISkypeWrapper _skypeWrapper;
        private readonly IPictureManager _pictureManager;

        public event EventHandler StatusChanged;
        public event EventHandler StatusMessageChanged;

        [ImportingConstructor]
        public SkypeUser(ISkypeWrapper skypeWrapper, IPictureManager pictureManager) {
            _skypeWrapper = skypeWrapper;
            _pictureManager = pictureManager;
            _skypeWrapper.OnlineStatusChanged += OnlineStatusChanged;
            _skypeWrapper.UserMoodMessageChanged += StatusMessageChangedHandler;
        }

        public EngineOnlineStatus GetOnlineStatus() {
            return _skypeWrapper.GetOnlineStatus();
        }

        public void SetOnlineStatus(int status) {
            _skypeWrapper.SetOnlineStatus(status);
        }

        public void OnlineStatusChanged(object sender, EventArgs args) {
            EventHelper.Fire(StatusChanged, this, EventArgs.Empty);
        }

        public string GetCurrentUserName() {
            return _skypeWrapper.GetCurrentUser().SkypeName;
        }

        public string GetCurrentUserFullName() {
            // Falls back to the Skype name when the full name is empty, so a user whose FullName
            // is "" gets their SkypeName. GetCurrentUser is called again to fetch the returned
            // value.
            return _skypeWrapper.GetCurrentUser().FullName.Length > 0
                       ? _skypeWrapper.GetCurrentUser().FullName
                       : GetCurrentUserName();
        }

        public string GetPicture() {
            // The picture path is looked up by the user's Skype name.
            return _pictureManager.GetPicturePath(GetCurrentUserName());
        }

        public string GetStatusMessage() {
            return _skypeWrapper.GetCurrentUserStatusMessage();
        }

        public void SetStatusMessage(string statusMessage) {
            _skypeWrapper.SetCurrentUserStatusMessage(statusMessage);
        }

        public void StatusMessageChangedHandler(object sender, EventArgs args) {
            EventHelper.Fire(StatusMessageChanged, this, EventArgs.Empty);
        }

        public void ClearTempFolders() {
            // Clears the wrapper's temporary folders first, then the picture cache.
            _skypeWrapper.ClearTempFolders();
            _pictureManager.ClearCache();
        }
    }
}
