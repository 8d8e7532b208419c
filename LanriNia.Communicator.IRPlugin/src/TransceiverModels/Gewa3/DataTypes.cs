/*
 * Declares callback delegate types for the Gewa3 namespace, covering alignment, capture, remote
 * press and release requests, level downloads and incoming data, plus plugin-level types.
 */
namespace LanriNia.Communicator.IRPlugin.TransceiverModels.Gewa3
{
    public delegate void AlignUpdateHandler(int type);

    public delegate void AlignFinishedHandler();

    public delegate void CaptureSuccessHandler();

    public delegate void CaptureFailedHandler();

    public delegate void ReleaseRemoteRequestHandler();

    public delegate void PressRemoteRequestHandler();

    public delegate void LevelsDownloadedHandler(string receivedData);

    public delegate void OnDataOccuredEventHandler(string data);
}

namespace LanriNia.Communicator.IRPlugin
{
    /// <summary>
    /// Shares its name with the Gewa3 delegate that takes a string; the namespace in scope decides
    /// which one applies.
    /// </summary>
    public delegate void OnDataOccuredEventHandler();

    public enum TransceiverState
    {
        EnabledAndConnected,
        EnabledButDisconnected,
        Disabled
    }
}
