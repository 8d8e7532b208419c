/*
 * Shows a new-text-message popup and closes it automatically about five seconds after the last
 * message. Each new message reopens the popup if it is not open and restarts a one-shot timer, so
 * messages arriving within five seconds of each other keep the popup visible. The timer tick
 * disables itself and closes the recorded popup.
 */
using LanriNia.Communicator.GSMContracts.Utils;
using VSCommunicatorLib;

namespace LanriNia.Communicator.GSMPlugin
{
    class IncomingTextMessagePopupHandler
    {
        private const string PopupFileName = "NewTextMessage.cdd";
        private FormsBasedTimer _newMessagePopupTimer;
        private DisplayDocument _displayDocument;
        /// <summary>
        /// Handle from the last OpenGlobalPopup call; it is not cleared after closing, and
        /// OpenNewTextMessagePopup asks whether that handle is still open.
        /// </summary>
        private int _popupId;

        public IncomingTextMessagePopupHandler(DisplayDocument displaydocument)
        {
            _displayDocument = displaydocument;
        }

        public void Uninitialize()
        {
            _displayDocument = null;
        }

        /// <summary>
        /// Idempotent: creates the 5000 ms timer only once and leaves it disabled.
        /// </summary>
        public void Start()
        {
            if (_newMessagePopupTimer == null)
            {
                _newMessagePopupTimer = new FormsBasedTimer();
                _newMessagePopupTimer.OnTick += PendingPopupTimerTick;
                _newMessagePopupTimer.Interval = 5000;
            }
        }

        public void Stop()
        {
            _newMessagePopupTimer.Enabled = false;
        }

        /// <summary>
        /// Disabling first makes the timer fire once per arming.
        /// </summary>
        private void PendingPopupTimerTick()
        {
            _newMessagePopupTimer.Enabled = false;
            if (_popupId != -1)
            {
                _displayDocument.Application.Tools.NavigationHandler.CloseGlobalPopup(_popupId);
                _displayDocument.Application.Tools.Window.Refresh();
            }
        }

        public void OpenNewTextMessagePopup()
        {
            if (!_displayDocument.Application.Tools.NavigationHandler.IsGlobalPopupOpen(_popupId))
            {
                _popupId = _displayDocument.Application.Tools.NavigationHandler.OpenGlobalPopup(PopupFileName, true);
            }
            // Start only creates the timer and does not enable it, so it is enabled here to
            // schedule the close tick.
            Start();
            // Switching Enabled off and on restarts the countdown, so the close happens five
            // seconds after the latest message rather than the first.
            _newMessagePopupTimer.Enabled = false;
            _newMessagePopupTimer.Enabled = true;
        }
    }
}
