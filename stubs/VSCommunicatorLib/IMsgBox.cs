// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    public interface IMsgBox
    {
        VsMsgBoxResult Show(string callerName, string message, VsMsgBoxType type = VsMsgBoxType.Ok, VsMsgBoxIcon icon = default(VsMsgBoxIcon), VsMsgBoxDefaultButton defaultButton = VsMsgBoxDefaultButton.Button1, bool help = false);
        int ShowModeless(string callerName, string message, VsMsgBoxType type = VsMsgBoxType.Ok, VsMsgBoxIcon icon = default(VsMsgBoxIcon), VsMsgBoxDefaultButton defaultButton = VsMsgBoxDefaultButton.Button1, bool help = false);
        void CancelModelessMsgBox(int id);
        int GetModelessResult(int id);
    }
}
