// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>Sends keystrokes to the window in front; there is none here, so sending does nothing.</summary>
    public class SendKeysHandler
    {
        public void SendKeys(string keys)
        {
        }

        public void SendHotKey(string keys)
        {
        }

        public void PrepareForSend(int key)
        {
        }

        public void AfterSend()
        {
        }
    }
}
