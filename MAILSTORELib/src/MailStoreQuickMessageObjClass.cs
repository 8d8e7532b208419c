/*
 * Declares the creatable wrapper for a COM quick-message object that can clear its contents, show
 * a dialog and raise COM events.
 */
namespace MAILSTORELib
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using MAILSTORELib;

    /// <summary>
    /// ComSourceInterfaces and the event interface let .NET handlers subscribe to the object's
    /// outgoing events.
    /// </summary>
    [ComSourceInterfaces("MAILSTORELib._IMailStoreQuickMessageEvents\0\0"), ClassInterface(ClassInterfaceType.None), Guid("EDCE5364-8BBC-4E31-A88C-D235A2497B8D"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class MailStoreQuickMessageObjClass : IMailStoreQuickMessage, MailStoreQuickMessageObj, _IMailStoreQuickMessageEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        public virtual extern int Clear();
        /// <summary>
        /// The window handle is passed as a 32-bit int and the caption as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)]
        public virtual extern int DoViewDlg(int hWnd, [MarshalAs(UnmanagedType.BStr)] string strCaption, int nFlags);
    }
}
