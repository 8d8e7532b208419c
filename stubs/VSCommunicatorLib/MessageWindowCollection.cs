// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System;
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>The message windows of the host; one of them is active (the first one, at start).</summary>
    public class MessageWindowCollection
    {
        private readonly List<MessageWindow> _items = new List<MessageWindow>();
        private readonly List<string> _preservedMessages = new List<string>();

        private readonly SpeechController _speechController;

        /// <summary>The windows speak through the host's speech output.</summary>
        public MessageWindowCollection(SpeechController speechController)
        {
            _speechController = speechController;
            ActiveMessageWindow = CreateAndAddMessageWindow();
            ActiveMessageWindow.Name = "Message Window";
        }

        public MessageWindow ActiveMessageWindow { get; set; }

        public int Count { get { return _items.Count; } }

        /// <summary>The messages kept by PreserveMessage, oldest first.</summary>
        public List<string> PreservedMessages { get { return _preservedMessages; } }

        /// <summary>
        /// Set by the host: hands a variable's new content to the plug-ins that own variables
        /// (ScriptDialog.PutContentIntoVariable), and asks them for a variable's content
        /// (ScriptDialog.GetContentFromVariable).
        /// </summary>
        public Action<string, string> ContentToVariable { get; set; }
        public Func<string, string> ContentFromVariable { get; set; }

        public MessageWindow GetAt(int index)
        {
            return _items[index];
        }

        /// <summary>The index of the window of that name, -1 when there is none.</summary>
        public int GetIndex(string name)
        {
            return _items.FindIndex(w => w.Name == name);
        }

        public MessageWindow CreateAndAddMessageWindow()
        {
            var window = new MessageWindow { SpeechController = _speechController };
            _items.Add(window);
            return window;
        }

        /// <summary>Disconnects the button from every message window.</summary>
        public void Unregister(DisplayButton button)
        {
            foreach (var window in _items)
            {
                window.Unregister(button);
            }
        }

        /// <summary>Keeps the active window's message.</summary>
        public void PreserveMessage()
        {
            _preservedMessages.Add(ActiveMessageWindow.Text);
        }

        /// <summary>Puts the text of the window attached to the variable into the variable.</summary>
        public void PutContentIntoVariable(string variableId)
        {
            var window = _items.Find(w => w.AttachedVariable == variableId);
            if (window != null && ContentToVariable != null)
            {
                ContentToVariable(variableId, window.Text);
            }
        }

        /// <summary>Shows the variable's content in the window attached to it.</summary>
        public void GetContentFromVariable(string variableId)
        {
            var window = _items.Find(w => w.AttachedVariable == variableId);
            if (window != null && ContentFromVariable != null)
            {
                window.Text = ContentFromVariable(variableId);
            }
        }
    }
}
