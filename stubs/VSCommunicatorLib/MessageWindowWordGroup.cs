// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>A word in a message window: its text there, and what the grammar knows of it.</summary>
    public class MessageWindowWordGroup
    {
        private readonly MessageWindow _window;
        private readonly int _start;

        internal MessageWindowWordGroup(MessageWindow window, int start)
        {
            _window = window;
            _start = start;
        }

        /// <summary>The word; setting it replaces the word in the message window.</summary>
        public string Text
        {
            get { return _window.GetWordAt(_start); }
            set { _window.ReplaceWordAt(_start, value ?? string.Empty); }
        }

        public WordInfo WordInfo
        {
            get { return _window.GetWordInfoAt(_start); }
            set { _window.SetWordInfoAt(_start, value); }
        }
    }
}
