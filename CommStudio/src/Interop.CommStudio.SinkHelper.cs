// Replacement for the rest of the serial-port control's interop event provider: its sink helper and its final clean-up.
namespace CommStudio
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal sealed partial class _ISaxCommEvents_EventProvider
    {
        /// <summary>
        /// Unadvises every sink still listed and lets go of the connection point. Dispose calls it.
        /// </summary>
        public void Finalize()
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_ISaxCommEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    if (Marshal.IsComObject(this.m_ConnectionPoint))
                    {
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    }
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
    }

    /// <summary>
    /// One advised sink: the control calls it, and it calls the one handler it was given.
    /// </summary>
    internal sealed class _ISaxCommEvents_SinkHelper : _ISaxCommEvents
    {
        public int m_dwCookie;
        public _ISaxCommEvents_ReceiveEventHandler m_ReceiveDelegate;
        public _ISaxCommEvents_ClickEventHandler m_ClickDelegate;
        public _ISaxCommEvents_KeyDownEventHandler m_KeyDownDelegate;
        public _ISaxCommEvents_KeyPressEventHandler m_KeyPressDelegate;
        public _ISaxCommEvents_KeyUpEventHandler m_KeyUpDelegate;
        public _ISaxCommEvents_SendEventHandler m_SendDelegate;
        public _ISaxCommEvents_CTSChangedEventHandler m_CTSChangedDelegate;
        public _ISaxCommEvents_DSRChangedEventHandler m_DSRChangedDelegate;
        public _ISaxCommEvents_CarrierChangedEventHandler m_CarrierChangedDelegate;
        public _ISaxCommEvents_RingEventHandler m_RingDelegate;
        public _ISaxCommEvents_AbortFileTransferEventHandler m_AbortFileTransferDelegate;
        public _ISaxCommEvents_FinishFileTransferEventHandler m_FinishFileTransferDelegate;
        public _ISaxCommEvents_WaitForFileEventHandler m_WaitForFileDelegate;
        public _ISaxCommEvents_PrepareFileEventHandler m_PrepareFileDelegate;
        public _ISaxCommEvents_StartFileEventHandler m_StartFileDelegate;
        public _ISaxCommEvents_AbortFileEventHandler m_AbortFileDelegate;
        public _ISaxCommEvents_FinishFileEventHandler m_FinishFileDelegate;
        public _ISaxCommEvents_TransferBlockEventHandler m_TransferBlockDelegate;
        public _ISaxCommEvents_OnCommEventHandler m_OnCommDelegate;
        public _ISaxCommEvents_CommandEventHandler m_CommandDelegate;
        public _ISaxCommEvents_DblClickEventHandler m_DblClickDelegate;
        public _ISaxCommEvents_HideEventHandler m_HideDelegate;
        public _ISaxCommEvents_PaintEventHandler m_PaintDelegate;
        public _ISaxCommEvents_ShowEventHandler m_ShowDelegate;
        public _ISaxCommEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _ISaxCommEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _ISaxCommEvents_MouseUpEventHandler m_MouseUpDelegate;
        public _ISaxCommEvents_NewConnectionEventHandler m_NewConnectionDelegate;
        public _ISaxCommEvents_LookUpEventHandler m_LookUpDelegate;

        public void Receive()
        {
            if (this.m_ReceiveDelegate != null)
            {
                this.m_ReceiveDelegate();
            }
        }

        public void CTSChanged()
        {
            if (this.m_CTSChangedDelegate != null)
            {
                this.m_CTSChangedDelegate();
            }
        }

        public void DSRChanged()
        {
            if (this.m_DSRChangedDelegate != null)
            {
                this.m_DSRChangedDelegate();
            }
        }
    }
}
