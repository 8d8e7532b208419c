// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>
    /// The host's message box. No box is shown here: each box is answered with its default button,
    /// and a modeless box keeps that answer until it is cancelled. The messages are kept, in order.
    /// </summary>
    public class MsgBoxClass : IMsgBox
    {
        /// <summary>The messages the boxes were given (the text the host would show).</summary>
        public static readonly List<string> Messages = new List<string>();

        private static readonly Dictionary<int, int> _modeless = new Dictionary<int, int>();
        private static int _nextId;

        public VsMsgBoxResult Show(string callerName, string message, VsMsgBoxType type = VsMsgBoxType.Ok, VsMsgBoxIcon icon = default(VsMsgBoxIcon), VsMsgBoxDefaultButton defaultButton = VsMsgBoxDefaultButton.Button1, bool help = false)
        {
            Messages.Add(message);
            return DefaultAnswer(type, defaultButton);
        }

        public int ShowModeless(string callerName, string message, VsMsgBoxType type = VsMsgBoxType.Ok, VsMsgBoxIcon icon = default(VsMsgBoxIcon), VsMsgBoxDefaultButton defaultButton = VsMsgBoxDefaultButton.Button1, bool help = false)
        {
            lock (_modeless)
            {
                Messages.Add(message);
                int id = ++_nextId;
                _modeless[id] = (int)DefaultAnswer(type, defaultButton);
                return id;
            }
        }

        public void CancelModelessMsgBox(int id)
        {
            lock (_modeless)
            {
                _modeless.Remove(id);
            }
        }

        public int GetModelessResult(int id)
        {
            lock (_modeless)
            {
                int result;
                return _modeless.TryGetValue(id, out result) ? result : 0;
            }
        }

        /// <summary>The answer of the box's default button (the first button unless another is named).</summary>
        private static VsMsgBoxResult DefaultAnswer(VsMsgBoxType type, VsMsgBoxDefaultButton defaultButton)
        {
            bool first = defaultButton == VsMsgBoxDefaultButton.Button1;
            switch (type)
            {
                case VsMsgBoxType.YesNo:
                    return first ? VsMsgBoxResult.Yes : VsMsgBoxResult.No;
                case VsMsgBoxType.vsMsgOKCancel:
                    return first ? VsMsgBoxResult.vsMsgOk : (VsMsgBoxResult)2;
                default:
                    return VsMsgBoxResult.vsMsgOk;
            }
        }
    }
}
