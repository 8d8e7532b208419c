/*
 * Keeps the latest control, HFP and MAP states and derives from them one engine connection state
 * plus a few yes/no queries. The Update methods only store values, and every query reads whatever
 * was set last. Before any update, control is INITIALIZING, HFP is DISCONNECTED and MAP is
 * MAPDISCONNECTED, its zero default.
 */
using BetulaWrapperLib;
using LanriNia.Communicator.GSM.BetulaEngine.Utilities;

namespace LanriNia.Communicator.GSM.BetulaEngine.GsmProvider
{
    public class ConnectionStatusHandler
    {
        private BetulaControlState _ctrlState = BetulaControlState.INITIALIZING;
        private HfpConStatus _hftConnectionStatus = HfpConStatus.DISCONNECTED;
        private MapConStatus _mapConnectionStatus;

        /// <summary>
        /// Profile states matter only in IDLE; any other control state maps directly, so while
        /// SEARCHING the result is Searching whatever HFP and MAP report.
        /// </summary>
        public ConnectionState GetConnectionStatus()
        {
            if (_ctrlState == BetulaControlState.IDLE)
            {
                var hfpState = _hftConnectionStatus.ToProfileConnectionState();
                var mapState = _mapConnectionStatus.ToProfileConnectionState();

                // A MAP disconnect wins over HFP: HFP CONNECTED with MAP MAPDISCONNECTING gives
                // Disconnecting, not ConnectedHfpOnly.
                if (mapState == ProfileConnectionState.Disconnecting)
                {
                    return ConnectionState.Disconnecting;
                }

                if (hfpState == ProfileConnectionState.Connected)
                {
                    // MAP uploading or downloading also maps to Connected, so a transfer still
                    // counts as fully connected.
                    return mapState == ProfileConnectionState.Connected
                        ? ConnectionState.Connected
                        : ConnectionState.ConnectedHfpOnly;
                }

                if (hfpState == ProfileConnectionState.Disconnected &&
                    mapState == ProfileConnectionState.Disconnected)
                {
                    return ConnectionState.Disconnected;
                }

                // Mixed cases end here, e.g. HFP DISCONNECTEDTRYINGTOCONNECT with MAP
                // MAPDISCONNECTED gives Unknown.
                return ConnectionState.Unknown;
            }

            return _ctrlState.ToEngineConnectionState();
        }

        public bool GetIsConnecting()
        {
            return _hftConnectionStatus == HfpConStatus.DISCONNECTEDTRYINGTOCONNECT ||
                   _hftConnectionStatus == HfpConStatus.DISCONNECTEDWAITINGTOCONNECT ||
                   _mapConnectionStatus == MapConStatus.MAPCONNECTING;
        }

        /// <summary>
        /// Only a fully disconnected MAP qualifies; MAPSEARCH or MAPDISCONNECTING return false.
        /// </summary>
        public bool GetIsMasReadyForConnect()
        {
            return _mapConnectionStatus == MapConStatus.MAPDISCONNECTED;
        }

        public bool GetIsPartlyConnected()
        {
            // Unlike GetConnectionStatus, MAP uploading or downloading does not count as connected
            // here.
            return _hftConnectionStatus == HfpConStatus.CONNECTED || _mapConnectionStatus == MapConStatus.MAPCONNECTED;
        }

        public void UpdateCtrlConnectionStatus(BetulaControlState betulaControlState)
        {
            _ctrlState = betulaControlState;
        }

        public void UpdateHfpConnectionStatus(HfpConStatus hfpConnectionState)
        {
            _hftConnectionStatus = hfpConnectionState;
        }

        public void UpdateMapConnectionStatus(MapConStatus mapconnectionstatus)
        {
            _mapConnectionStatus = mapconnectionstatus;
        }
    }
}
