using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginUtilities.Displays
{
    /// <summary>
    /// This is a helper class for the Communicator MesageBox.
    /// If you think that this class is missing an override 
    /// please add it as oposed to making your own version of
    /// CommunicatorMessageBox.
    /// </summary>
    public static class CommunicatorMessageBox
    {
        /// <summary>
        /// Shared by every caller in the process, and SetupFactory replaces it for all of them.
        /// </summary>
        private static ICommunicatorMessageBoxFactory _factory;

        static CommunicatorMessageBox()
        {
            _factory = new DefaultCommunicatorMessageBoxFactory();
        }

        /// <summary>
        /// If this method is used to replace the underlying CommunicatorMessageBox with a stub, the test
        /// will have a hard time verifying that the message box was called correctly because there is no
        /// deterministic way to find out when the end of the task is. Hence the need for a different way 
        /// to test the interactions with the message box.
        /// 
        /// Although this method could be used to test the CommunicatorMessageBox in by injecting another
        /// fmessage box, the preferred method should be to extract the MessageBox is your own class 
        /// using Dependency Injection.
        /// </summary>
        public static void SetupFactory(ICommunicatorMessageBoxFactory factory)
        {
            // A null factory makes every later call throw.
            _factory = factory;
        }

        public static VsMsgBoxResult Show(string callerName, string message, VsMsgBoxType type, VsMsgBoxIcon icon,
            VsMsgBoxDefaultButton defaultButton, bool help)
        {
            // Each call asks the factory again, and the default factory returns a new MsgBoxClass
            // every time.
            return _factory.Get().Show(callerName, message, type, icon, defaultButton, help);
        }

        public static VsMsgBoxResult Show(string callerName, string message, VsMsgBoxType type, VsMsgBoxIcon icon)
        {
            return _factory.Get().Show(callerName, message, type, icon);
        }

        public static VsMsgBoxResult Show(string callerName, string message, VsMsgBoxType type)
        {
            return _factory.Get().Show(callerName, message, type);
        }

        public static VsMsgBoxResult Show(string callerName, string message)
        {
            return _factory.Get().Show(callerName, message);
        }

        /// <summary>
        /// Returns an id for CancelModelessDialog and GetModelessResult. Those calls get a fresh
        /// box from the factory, so the id must be understood by any instance it returns, not only
        /// the one that showed the box.
        /// </summary>
        public static int ShowModeless(string callerName, string message)
        {
            return _factory.Get().ShowModeless(callerName, message);
        }

        public static int ShowModeless(string callerName, string message, VsMsgBoxType type, VsMsgBoxIcon icon)
        {
            return _factory.Get().ShowModeless(callerName, message, type, icon);
        }

        public static int ShowModeless(string callerName, string message, VsMsgBoxType type, VsMsgBoxIcon icon, VsMsgBoxDefaultButton defaultButton, bool help)
        {
            return _factory.Get().ShowModeless(callerName, message, type, icon, defaultButton, help);
        }

        public static void CancelModelessDialog(int id)
        {
            _factory.Get().CancelModelessMsgBox(id);
        }

        public static int GetModelessResult(int id)
        {
            return _factory.Get().GetModelessResult(id);
        }
    }

    /// <summary>
    /// Used until SetupFactory is called.
    /// </summary>
    public class DefaultCommunicatorMessageBoxFactory : ICommunicatorMessageBoxFactory
    {
        public IMsgBox Get()
        {
            return new MsgBoxClass();
        }
    }
}
