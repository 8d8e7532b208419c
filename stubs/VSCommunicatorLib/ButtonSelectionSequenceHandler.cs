// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>The buttons queued for the host to select in turn.</summary>
    public class ButtonSelectionSequenceHandler
    {
        private readonly Queue<string> _queue = new Queue<string>();

        public Queue<string> SelectionQueue { get { return _queue; } }

        public void AddToSelectionQueue(string buttonName)
        {
            _queue.Enqueue(buttonName);
        }
    }
}
