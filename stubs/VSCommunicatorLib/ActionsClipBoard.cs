// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>The host's clipboard of script actions (copied in the script editor), each with its parameters.</summary>
    public class ActionsClipBoard
    {
        private readonly List<ScriptCommandClass> _actions = new List<ScriptCommandClass>();

        public int ClipBoardCount { get { return _actions.Count; } }

        public void EmptyClipBoard()
        {
            _actions.Clear();
        }

        public void AddAction(string actionId)
        {
            _actions.Add(new ScriptCommandClass { CommandID = actionId });
        }

        /// <summary>Adds a parameter to the action added last.</summary>
        public void AddParameter(string name, string value)
        {
            _actions[_actions.Count - 1].Parameters.Add(name, value);
        }

        public string GetActionAt(int index)
        {
            return _actions[index].CommandID;
        }

        public int GetActionParameterCount(int index)
        {
            return _actions[index].Parameters.Count;
        }

        public string GetActionParameterName(int index, int parameterIndex)
        {
            return _actions[index].Parameters.GetAt(parameterIndex).Name;
        }

        public string GetActionParameterValue(int index, int parameterIndex)
        {
            return _actions[index].Parameters.GetAt(parameterIndex).Value;
        }
    }
}
