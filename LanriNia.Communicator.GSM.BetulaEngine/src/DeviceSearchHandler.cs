/*
 * Defines enums for profile support and connection state. Members without explicit values count
 * from zero, so ConnectionState.Unknown is 9.
 */
using System.Diagnostics.CodeAnalysis;
using BetulaWrapperLib;
using LanriNia.Communicator.GSM.BetulaEngine.GsmProvider;
using LanriNia.Communicator.GSM.BetulaEngine.Utilities;

namespace LanriNia.Communicator.GSM.BetulaEngine
{
    /// <summary>
    /// HfpAndMap is 4, not Hfp | Map (3), and ProfileSupport.HFPandMAP is 3, so a numeric cast
    /// between the two enums does not carry the combined value across.
    /// </summary>
    public enum PhoneProfileSupport
    {
        Hfp = 1,
        Map = 2,
        HfpAndMap = 4
    }

    public enum ProfileConnectionState
    {
        Connected,

        Disconnecting,

        Disconnected,

        DisconnectedTryingToConnect,

        Unknown
    }

    public enum ConnectionState
    {
        Initializing,

        Idle,

        Searching,

        Pairing,

        Connected,

        ConnectedHfpOnly,

        Connecting,

        Disconnected,

        Disconnecting,

        Unknown
    }

}
