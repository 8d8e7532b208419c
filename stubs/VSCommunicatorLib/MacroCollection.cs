// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>The page set's macros: each a named list of actions with their parameters.</summary>
    public class MacroCollection
    {
        private readonly Dictionary<string, List<ScriptCommandClass>> _macros = new Dictionary<string, List<ScriptCommandClass>>();

        /// <summary>Adds an action to a macro (creating the macro) and returns it, so its parameters can be added.</summary>
        public ScriptCommand AddMacroAction(string macroName, string actionName)
        {
            List<ScriptCommandClass> actions;
            if (!_macros.TryGetValue(macroName, out actions))
            {
                _macros[macroName] = actions = new List<ScriptCommandClass>();
            }
            var action = new ScriptCommandClass { CommandID = actionName };
            actions.Add(action);
            return action;
        }

        /// <summary>The host's dialog to pick a macro; no dialog here: the macro named is kept when it exists, else nothing is picked.</summary>
        public string SelectMacro(string macroName)
        {
            return macroName != null && _macros.ContainsKey(macroName) ? macroName : string.Empty;
        }

        /// <summary>The number of actions of the macro; -1 when there is no macro of that name.</summary>
        public int GetMacroActionsCount(string macroName)
        {
            List<ScriptCommandClass> actions;
            return _macros.TryGetValue(macroName, out actions) ? actions.Count : -1;
        }

        public string GetMacroActionAt(string macroName, int index)
        {
            return _macros[macroName][index].CommandID;
        }

        public int GetMacroActionParameterCountAt(string macroName, int index)
        {
            return _macros[macroName][index].Parameters.Count;
        }

        public string GetMacroActionParameterNameAt(int parameterIndex, string macroName, int index)
        {
            return _macros[macroName][index].Parameters.GetAt(parameterIndex).Name;
        }

        public string GetMacroActionParameterValueAt(int parameterIndex, string macroName, int index)
        {
            return _macros[macroName][index].Parameters.GetAt(parameterIndex).Value;
        }
    }
}
