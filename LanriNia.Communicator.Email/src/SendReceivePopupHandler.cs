using System;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Utilities;

namespace LanriNia.Communicator.Email
{
    /// <summary>
    /// Shows the send and receive progress popup page (the page holding the send and receive
    /// button types) while a send and receive that the user started runs, and closes it at the end.
    /// </summary>
    internal class SendReceivePopupHandler
    {
        private const string PopupFileName = "SendAndReceive.cdd";

        private readonly EmailPlugin _plugin;
        private int _popupId = -1;

        public SendReceivePopupHandler(EmailDocument document, EmailPlugin plugin)
        {
            _plugin = plugin;
            document.UpAndDowloadManager.Started += UpAndDowloadManagerStarted;
            document.UpAndDowloadManager.Ended += UpAndDowloadManagerEnded;
        }

        private void UpAndDowloadManagerStarted(object sender, SendReceiveEmailInvokeTypeEventArgs e)
        {
            // Background checks run unseen; only a send and receive the user asked for is shown.
            if (e.InvokeType != ActionInvokeType.GUI || _plugin.DisplayDocument == null || !_plugin.DisplayDocument.RunView)
                return;
            var navigation = _plugin.DisplayDocument.Application.Tools.NavigationHandler;
            if (!navigation.IsGlobalPopupOpen(_popupId))
                _popupId = navigation.OpenGlobalPopup(PopupFileName, true);
        }

        private void UpAndDowloadManagerEnded(object sender, EventArgs e)
        {
            if (_popupId == -1 || _plugin.DisplayDocument == null)
                return;
            var navigation = _plugin.DisplayDocument.Application.Tools.NavigationHandler;
            if (navigation.IsGlobalPopupOpen(_popupId))
                navigation.CloseGlobalPopup(_popupId);
            _popupId = -1;
        }
    }
}
