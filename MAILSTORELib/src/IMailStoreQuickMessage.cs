// Interop declaration of the mail store component's quick message interface and its event interface, with the members its class implements.
namespace MAILSTORELib
{
    using System.Runtime.InteropServices;

    public interface IMailStoreQuickMessage
    {
        [DispId(12)]
        int Clear();
        [DispId(0x10)]
        int DoViewDlg(int hWnd, [MarshalAs(UnmanagedType.BStr)] string strCaption, int nFlags);
    }

    public interface MailStoreQuickMessageObj : IMailStoreQuickMessage
    {
    }

    public interface _IMailStoreQuickMessageEvents_Event
    {
    }
}
