using System;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMContracts.Utils;
using VSCommunicatorLib;

namespace LanriNia.Communicator.GSMPlugin
{
    /// <summary>
    /// Opens the incoming-call popup while a call rings in and closes it once it no longer rings,
    /// acting only on a timer tick rather than in the call-state event.
    /// </summary>
    class InboundCallPopupHandler
    {
        /// <summary>
        /// Display file passed to OpenGlobalPopup.
        /// </summary>
        const string PopupDisplayName = "InboundCall.cdd";
        private DisplayDocument _displayDocument;
        /// <summary>
        /// Handle of the open popup; -1 means none is open.
        /// </summary>
        private int _popupId = -1;
        private bool _blockOpenPopup;
        private FormsBasedTimer _closeOrOpenTimer2;
        /// <summary>
        /// Latest pending request from the call-state event, consumed and reset to Nothing by the
        /// next timer tick; a newer event between ticks overwrites an older one.
        /// </summary>
        private CloseOrOpen _closeOrOpen;
        private CallHandler _callHandler;
        private enum CloseOrOpen
        {
            Nothing,
            Close,
            Open
        }

        public InboundCallPopupHandler(CallHandler callHandler,DisplayDocument displaydocument)
        {
            _displayDocument = displaydocument;
            _callHandler = callHandler;
        }

        public void Unitialize()
        {
            _displayDocument = null;
            _callHandler = null;
        }

        /// <summary>
        /// The first call creates a 500 ms timer and subscribes to call-info changes once. Later
        /// calls only re-enable the timer, so repeated Start/Stop cycles do not add duplicate
        /// handlers.
        /// </summary>
        public void Start()
        {
            if (_closeOrOpenTimer2 == null)
            {
                _closeOrOpenTimer2 = new FormsBasedTimer();
                _closeOrOpenTimer2.Interval = 500;
                _closeOrOpenTimer2.OnTick += OnTick;
                _closeOrOpen = CloseOrOpen.Nothing;
                _callHandler.CurrentCallInfo.CurrentCallInfoChanged += new CurrentCallInfo.CurrentCallInfoChangedHandler(CurrentCallInfo_CurrentCallInfoChanged);
            }
            _closeOrOpenTimer2.Enabled = true;
        }

        /// <summary>
        /// Only pauses the timer; the call-info subscription stays, so requests made while stopped
        /// are acted on at the first tick after Start.
        /// </summary>
        public void Stop()
        {
            if (_closeOrOpenTimer2 != null)
            { 
                _closeOrOpenTimer2.Enabled = false;
            }
        }

        private void OnTick()
        {
            _closeOrOpenTimer_Tick(null, null);

        }

        /// <summary>
        /// Close is checked before Open in the same tick. Exceptions are swallowed so a failing
        /// popup call cannot stop the timer loop.
        /// </summary>
        private void _closeOrOpenTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (_closeOrOpen == CloseOrOpen.Close)
                {
                    ClosePopup();
                    _closeOrOpen = CloseOrOpen.Nothing;
                }
                if (_closeOrOpen == CloseOrOpen.Open)
                {
                    OpenPopup();
                    _closeOrOpen = CloseOrOpen.Nothing;
                }
            }
            catch (Exception)
            { 
            }
        }


        void CurrentCallInfo_CurrentCallInfoChanged(CurrentCallInfo info)
        {
            if (info.Info.State == DialState.Initializing && info.Info.Direction == DialDirection.InBound)
                _closeOrOpen = CloseOrOpen.Open;
            // Any other state (an incoming call answered or ended, an outgoing call) asks for a
            // close, even when no popup is open; ClosePopup then does nothing.
            if (info.Info.State != DialState.Initializing || info.Info.Direction != DialDirection.InBound)
                _closeOrOpen = CloseOrOpen.Close;
        }

        /// <summary>
        /// _popupId is reset to -1 even when CanClosePopup refuses, so the handler then treats the
        /// popup as gone and a later Open can open a new one.
        /// </summary>
        private void ClosePopup()
        {
            if (_popupId >= 0)
            {
                try
                {
                    if (_displayDocument.Application.Tools.NavigationHandler.CanClosePopup())
                    {
                        _displayDocument.Application.Tools.NavigationHandler.CloseGlobalPopup(_popupId);
                        _displayDocument.Application.Tools.Window.Refresh();
                     }

                    _popupId = -1;
                }
                catch (Exception)
                { 
                }
            }
        }

        private void OpenPopup()
        {
            // Guards against re-entry while a popup is being opened, and opens none while one is
            // open (any id of 0 or more, as ClosePopup treats it).
            if (_popupId < 0 && _blockOpenPopup == false)
            {
                _blockOpenPopup = true;
                try
                {
                    // Nothing opens unless the display is in run view, leaving _popupId at -1 so a
                    // later Open request can try again.
                    if (_displayDocument.RunView)
                    {
                        _popupId = _displayDocument.Application.Tools.NavigationHandler.OpenGlobalPopup(PopupDisplayName, true);
                        _displayDocument.Application.Tools.Window.Refresh();
                    }
                }
                catch (Exception)
                {
                    // A failed open leaves no popup id recorded, so later Close requests do
                    // nothing.
                    _popupId = -1;
                }
                _blockOpenPopup = false;
            }
        }
    }
}
