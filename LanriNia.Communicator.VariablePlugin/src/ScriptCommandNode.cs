/*
 * One entry of the branch table built by ScriptBuilder: the command plus the indices of the
 * commands that follow when it evaluates true or false.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.VariablePlugin
{
    public class ScriptCommandNode
    {
        private IPluginCommand _scriptCommand;
        private int _nextTrue;
        private int _nextFalse;

        public ScriptCommandNode() 
        {
            _scriptCommand = null;
            // Both targets start at -1, meaning no successor, and keep it unless ScriptBuilder
            // assigns a command index.
            _nextTrue = -1;
            _nextFalse = -1;
        }

        public int NextFalse
        {
            get { return _nextFalse; }
            set { _nextFalse = value; }
        }

        public int NextTrue
        {
            get { return _nextTrue; }
            set { _nextTrue = value; }
        }

        public IPluginCommand ScriptCommand
        {
            get { return _scriptCommand; }
            set { _scriptCommand = value; }
        }

    }
}
