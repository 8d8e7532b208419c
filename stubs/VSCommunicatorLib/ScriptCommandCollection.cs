// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>A button's script: its commands in order.</summary>
    public class ScriptCommandCollection : IScriptCommandCollection
    {
        private readonly List<ScriptCommand> _items = new List<ScriptCommand>();

        public int Count { get { return _items.Count; } }

        public ScriptCommand GetAt(int index)
        {
            return _items[index];
        }

        public ScriptCommand CreateAndAdd()
        {
            var command = new ScriptCommandClass();
            _items.Add(command);
            return command;
        }

        public void RemoveAll()
        {
            _items.Clear();
        }
    }
}
