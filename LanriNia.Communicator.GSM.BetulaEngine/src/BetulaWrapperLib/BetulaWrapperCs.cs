/*
 * Declares the delegate types named after the events of _IBetulaEvents. Every delegate returns
 * void. Most carry no data; the rest pass one int, one bool, or a device name with a pin. All
 * parameters are marked [In], so values flow only from the event source into the handler.
 */
namespace BetulaWrapperLib
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;
    using System.Security.Permissions;

    public delegate void _IBetulaEvents_OnConnectionLostEventHandler();
    public delegate void _IBetulaEvents_OnCallAudioStoppedEventHandler();
    public delegate void _IBetulaEvents_OnCallAudioStartedEventHandler();
    public delegate void _IBetulaEvents_OnHfpStatusChangedEventHandler();
    public delegate void _IBetulaEvents_OnHfpConnectionStatusChangedEventHandler();
    /// <summary>
    /// The device name arrives as a COM BSTR and is marshaled to a managed string, while the pin is
    /// passed as a plain int.
    /// </summary>
    public delegate void _IBetulaEvents_OnUpdatePairingRequestEventHandler([In()][MarshalAs(UnmanagedType.BStr)] string DeviceName, [In()] int pin);
    public delegate void _IBetulaEvents_OnPairingProgressEventHandler([In()] int nPairingProgressEventType);
    public delegate void _IBetulaEvents_OnPairingCompleteEventHandler([In()] int nPairingResult);
    public delegate void _IBetulaEvents_OnDeviceSearchCompleteEventHandler();
    public delegate void _IBetulaEvents_OnDeviceSearchProgressEventHandler([In()] int nFoundDeviceIndex);
    public delegate void _IBetulaEvents_OnConnectionStateChangedEventHandler();
    public delegate void _IBetulaEvents_OnMapConnectFailedEventHandler([In()] int errorCode);
    public delegate void _IBetulaEvents_OnFolderChangedEventHandler();
    public delegate void _IBetulaEvents_OnMapStatusChangedEventHandler();
    public delegate void _IBetulaEvents_OnMapNewMessageArrivedEventHandler();
    public delegate void _IBetulaEvents_OnMapNewMessageEventHandler();
    public delegate void _IBetulaEvents_OnMessageDownloadCompletedEventHandler();
    /// <summary>
    /// This delegate and the upload-completed delegate have the same single bool parameter, so a
    /// handler must tell them apart by which event fired, not by the signature.
    /// </summary>
    public delegate void _IBetulaEvents_OnSendingMessageFailedEventHandler([In()] bool sentSuccessfuly);
    public delegate void _IBetulaEvents_OnMessageUploadCompletedEventHandler([In()] bool sentSuccessfuly);
    public delegate void _IBetulaEvents_OnCallStatusChangedEventHandler();
    public delegate void _IBetulaEvents_OnCtrlStatusChangedEventHandler();
}
