// Replacement for the serial-port control: its event interfaces and delegates (the event provider itself is 024's).
namespace CommStudio
{
    using System.Runtime.InteropServices;

    public delegate void _ISaxCommEvents_ReceiveEventHandler();
    public delegate void _ISaxCommEvents_ClickEventHandler();
    public delegate void _ISaxCommEvents_KeyDownEventHandler();
    public delegate void _ISaxCommEvents_KeyPressEventHandler();
    public delegate void _ISaxCommEvents_KeyUpEventHandler();
    public delegate void _ISaxCommEvents_SendEventHandler();
    public delegate void _ISaxCommEvents_CTSChangedEventHandler();
    public delegate void _ISaxCommEvents_DSRChangedEventHandler();
    public delegate void _ISaxCommEvents_CarrierChangedEventHandler();
    public delegate void _ISaxCommEvents_RingEventHandler();
    public delegate void _ISaxCommEvents_AbortFileTransferEventHandler();
    public delegate void _ISaxCommEvents_FinishFileTransferEventHandler();
    public delegate void _ISaxCommEvents_WaitForFileEventHandler();
    public delegate void _ISaxCommEvents_PrepareFileEventHandler();
    public delegate void _ISaxCommEvents_StartFileEventHandler();
    public delegate void _ISaxCommEvents_AbortFileEventHandler();
    public delegate void _ISaxCommEvents_FinishFileEventHandler();
    public delegate void _ISaxCommEvents_TransferBlockEventHandler();
    public delegate void _ISaxCommEvents_OnCommEventHandler();
    public delegate void _ISaxCommEvents_CommandEventHandler();
    public delegate void _ISaxCommEvents_DblClickEventHandler();
    public delegate void _ISaxCommEvents_HideEventHandler();
    public delegate void _ISaxCommEvents_PaintEventHandler();
    public delegate void _ISaxCommEvents_ShowEventHandler();
    public delegate void _ISaxCommEvents_MouseMoveEventHandler();
    public delegate void _ISaxCommEvents_MouseDownEventHandler();
    public delegate void _ISaxCommEvents_MouseUpEventHandler();
    public delegate void _ISaxCommEvents_NewConnectionEventHandler();
    public delegate void _ISaxCommEvents_LookUpEventHandler();

    /// <summary>
    /// The outgoing (source) interface: the control calls it on every advised sink. Only the
    /// events that this replacement raises are on it.
    /// </summary>
    [Guid("af874e8e-c9e2-485e-bcd8-1f3c4bc7b71c")]
    public interface _ISaxCommEvents
    {
        void Receive();
        void CTSChanged();
        void DSRChanged();
    }

    /// <summary>
    /// Subscribe/unsubscribe pairs that an event provider implements (024's provider).
    /// </summary>
    public interface _ISaxCommEvents_Event
    {
        void add_Receive(_ISaxCommEvents_ReceiveEventHandler handler);
        void remove_Receive(_ISaxCommEvents_ReceiveEventHandler handler);
        void add_Click(_ISaxCommEvents_ClickEventHandler handler);
        void remove_Click(_ISaxCommEvents_ClickEventHandler handler);
        void add_KeyDown(_ISaxCommEvents_KeyDownEventHandler handler);
        void remove_KeyDown(_ISaxCommEvents_KeyDownEventHandler handler);
        void add_KeyPress(_ISaxCommEvents_KeyPressEventHandler handler);
        void remove_KeyPress(_ISaxCommEvents_KeyPressEventHandler handler);
        void add_KeyUp(_ISaxCommEvents_KeyUpEventHandler handler);
        void remove_KeyUp(_ISaxCommEvents_KeyUpEventHandler handler);
        void add_Send(_ISaxCommEvents_SendEventHandler handler);
        void remove_Send(_ISaxCommEvents_SendEventHandler handler);
        void add_CTSChanged(_ISaxCommEvents_CTSChangedEventHandler handler);
        void remove_CTSChanged(_ISaxCommEvents_CTSChangedEventHandler handler);
        void add_DSRChanged(_ISaxCommEvents_DSRChangedEventHandler handler);
        void remove_DSRChanged(_ISaxCommEvents_DSRChangedEventHandler handler);
        void add_CarrierChanged(_ISaxCommEvents_CarrierChangedEventHandler handler);
        void remove_CarrierChanged(_ISaxCommEvents_CarrierChangedEventHandler handler);
        void add_Ring(_ISaxCommEvents_RingEventHandler handler);
        void remove_Ring(_ISaxCommEvents_RingEventHandler handler);
        void add_AbortFileTransfer(_ISaxCommEvents_AbortFileTransferEventHandler handler);
        void remove_AbortFileTransfer(_ISaxCommEvents_AbortFileTransferEventHandler handler);
        void add_FinishFileTransfer(_ISaxCommEvents_FinishFileTransferEventHandler handler);
        void remove_FinishFileTransfer(_ISaxCommEvents_FinishFileTransferEventHandler handler);
        void add_WaitForFile(_ISaxCommEvents_WaitForFileEventHandler handler);
        void remove_WaitForFile(_ISaxCommEvents_WaitForFileEventHandler handler);
        void add_PrepareFile(_ISaxCommEvents_PrepareFileEventHandler handler);
        void remove_PrepareFile(_ISaxCommEvents_PrepareFileEventHandler handler);
        void add_StartFile(_ISaxCommEvents_StartFileEventHandler handler);
        void remove_StartFile(_ISaxCommEvents_StartFileEventHandler handler);
        void add_AbortFile(_ISaxCommEvents_AbortFileEventHandler handler);
        void remove_AbortFile(_ISaxCommEvents_AbortFileEventHandler handler);
        void add_FinishFile(_ISaxCommEvents_FinishFileEventHandler handler);
        void remove_FinishFile(_ISaxCommEvents_FinishFileEventHandler handler);
        void add_TransferBlock(_ISaxCommEvents_TransferBlockEventHandler handler);
        void remove_TransferBlock(_ISaxCommEvents_TransferBlockEventHandler handler);
        void add_OnComm(_ISaxCommEvents_OnCommEventHandler handler);
        void remove_OnComm(_ISaxCommEvents_OnCommEventHandler handler);
        void add_Command(_ISaxCommEvents_CommandEventHandler handler);
        void remove_Command(_ISaxCommEvents_CommandEventHandler handler);
        void add_DblClick(_ISaxCommEvents_DblClickEventHandler handler);
        void remove_DblClick(_ISaxCommEvents_DblClickEventHandler handler);
        void add_Hide(_ISaxCommEvents_HideEventHandler handler);
        void remove_Hide(_ISaxCommEvents_HideEventHandler handler);
        void add_Paint(_ISaxCommEvents_PaintEventHandler handler);
        void remove_Paint(_ISaxCommEvents_PaintEventHandler handler);
        void add_Show(_ISaxCommEvents_ShowEventHandler handler);
        void remove_Show(_ISaxCommEvents_ShowEventHandler handler);
        void add_MouseMove(_ISaxCommEvents_MouseMoveEventHandler handler);
        void remove_MouseMove(_ISaxCommEvents_MouseMoveEventHandler handler);
        void add_MouseDown(_ISaxCommEvents_MouseDownEventHandler handler);
        void remove_MouseDown(_ISaxCommEvents_MouseDownEventHandler handler);
        void add_MouseUp(_ISaxCommEvents_MouseUpEventHandler handler);
        void remove_MouseUp(_ISaxCommEvents_MouseUpEventHandler handler);
        void add_NewConnection(_ISaxCommEvents_NewConnectionEventHandler handler);
        void remove_NewConnection(_ISaxCommEvents_NewConnectionEventHandler handler);
        void add_LookUp(_ISaxCommEvents_LookUpEventHandler handler);
        void remove_LookUp(_ISaxCommEvents_LookUpEventHandler handler);
    }

    public enum CommInputMode
    {
        comInputModeText,
    }

    public enum Handshaking
    {
        comHandshakeNone,
        comHandshakeRTSXOnXOff,
    }
}
