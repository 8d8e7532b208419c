/*
 * Converts Betula-side values into engine types: application state types into state objects,
 * control and profile statuses into connection states, and Betula messages into SMS messages.
 * ConnectionStatusHandler combines the HFP and MAP mappings into one connection state. The state
 * factory passes the same application and provider to each state it creates.
 */
using System;
using System.Globalization;
using BetulaWrapperLib;
using LanriNia.Communicator.GSM.BetulaEngine.BetulaEngineStates;
using LanriNia.Communicator.GSM.BetulaEngine.GsmProvider;
using LanriNia.Communicator.GSMContracts;

namespace LanriNia.Communicator.GSM.BetulaEngine.Utilities
{
    internal static class BetulaEngineExtensions
    {
        /// <summary>
        /// Builds a new state object on every call; any GSMApplicationStateType not listed here
        /// returns null, so callers get null rather than an exception.
        /// </summary>
        public static BetulaEngineState CreateBetulaEngineState(this GSMApplicationStateType gsmState,
            BetulaApplication application, IGsmProvider gsmProvider)
        {
            switch (gsmState)
            {
                case GSMApplicationStateType.NotInitialized:
                    return new NotInitializedState(application, gsmProvider);

                case GSMApplicationStateType.Initializing:
                    return new InitializingState(application, gsmProvider);

                case GSMApplicationStateType.DisconnectedNotPaired:
                    return new DisconnectedNotPairedState(application, gsmProvider);

                case GSMApplicationStateType.DisconnectedPaired:
                    return new DisconnectedPairedState(application, gsmProvider);

                case GSMApplicationStateType.Connected:
                    return new ConnectedState(application, gsmProvider);

                case GSMApplicationStateType.ConnectHfpOnly:
                    return new ConnectedHfpOnlyState(application, gsmProvider);

                case GSMApplicationStateType.Searching:
                    return new SearchForDeviceState(application, gsmProvider);

                case GSMApplicationStateType.Pairing:
                    return new PairingState(application, gsmProvider);

                case GSMApplicationStateType.ConnectionLost:
                    return new ConnectionLostState(application, gsmProvider);

                case GSMApplicationStateType.Deactivated:
                    return new DeactivatedState(application, gsmProvider);

                default:
                    return null;
            }
        }

        /// <summary>
        /// ConnectionStatusHandler calls this only for non-IDLE states; IDLE still maps to Idle
        /// here for other callers.
        /// </summary>
        public static ConnectionState ToEngineConnectionState(this BetulaControlState betulaState)
        {
            switch (betulaState)
            {
                case BetulaControlState.INITIALIZING:
                    return ConnectionState.Initializing;

                case BetulaControlState.IDLE:
                    return ConnectionState.Idle;

                case BetulaControlState.SEARCHING:
                    return ConnectionState.Searching;

                case BetulaControlState.PAIRING:
                    return ConnectionState.Pairing;

                default:
                    return ConnectionState.Unknown;
            }
        }

        public static ISMSMessage ToEngineMessage(this BetulaMessage betulaMessage)
        {
            // Id, number and body are copied as they are; only the timestamp is converted.
            return new SMSMessage()
            {
                ID = betulaMessage.Id,
                PhoneNumber = betulaMessage.PhoneNumber,
                Text = betulaMessage.Body,
                TimeStamp = ParseBetulaTimestamp(betulaMessage.Timestamp)
            };
        }

        /// <summary>
        /// Both DISCONNECTEDTRYINGTOCONNECT and DISCONNECTEDWAITINGTOCONNECT become
        /// DisconnectedTryingToConnect, so the two cannot be told apart after mapping.
        /// </summary>
        public static ProfileConnectionState ToProfileConnectionState(this HfpConStatus betulaHfpState)
        {
            switch (betulaHfpState)
            {
                case HfpConStatus.CONNECTED:
                    return ProfileConnectionState.Connected;

                case HfpConStatus.DISCONNECTED:
                    return ProfileConnectionState.Disconnected;

                case HfpConStatus.DISCONNECTEDTRYINGTOCONNECT:
                    return ProfileConnectionState.DisconnectedTryingToConnect;

                case HfpConStatus.DISCONNECTEDWAITINGTOCONNECT:
                    return ProfileConnectionState.DisconnectedTryingToConnect;

                default:
                    return ProfileConnectionState.Unknown;
            }
        }

        /// <summary>
        /// Several MAP values collapse: MAPUPLOADING, MAPDOWNLOADING and MAPCONNECTED all give
        /// Connected, and MAPSEARCH has no case, so it falls through to Unknown.
        /// </summary>
        public static ProfileConnectionState ToProfileConnectionState(this MapConStatus conStatus)
        {
            switch (conStatus)
            {
                case MapConStatus.MAPCONNECTED:
                    return ProfileConnectionState.Connected;
                case MapConStatus.MAPDISCONNECTED:
                    return ProfileConnectionState.Disconnected;
                case MapConStatus.MAPCONNECTING:
                    return ProfileConnectionState.DisconnectedTryingToConnect;
                case MapConStatus.MAPUPLOADING:
                    return ProfileConnectionState.Connected;
                case MapConStatus.MAPDOWNLOADING:
                    return ProfileConnectionState.Connected;
                case MapConStatus.MAPDISCONNECTING:
                    return ProfileConnectionState.Disconnecting;
                default:
                    return ProfileConnectionState.Unknown;
            }
        }

        /// <summary>
        /// Expects a four-digit year, month and day, a literal T, then hours (24-hour), minutes and
        /// seconds, with no separators. The value is read as local time.
        /// </summary>
        private static DateTime ParseBetulaTimestamp(string betulaTimestamp)
        {
            DateTime parsedTimestamp;
            if (!DateTime.TryParseExact(betulaTimestamp, "yyyyMMddTHHmmss", null, DateTimeStyles.AssumeLocal,
                out parsedTimestamp))
            {
                // A null, empty or malformed timestamp does not throw; the message is stamped with
                // the time of conversion instead.
                parsedTimestamp = DateTime.Now;
            }

            return parsedTimestamp;
        }
    }
}
