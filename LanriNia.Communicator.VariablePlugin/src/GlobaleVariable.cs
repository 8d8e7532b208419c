/*
 * Holds one variable as a string name, a string value and a persistence flag, each readable and
 * writable through a property, and implements IGlobalVariable.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.VariablePlugin
{
    public class GlobaleVariable : IGlobalVariable
    {
        private string _name;
        private string _value;
        private bool _persistent;

        /// <summary>
        /// Name and value start as empty strings rather than null, and the variable starts
        /// non-persistent.
        /// </summary>
        public GlobaleVariable()
        {
            _name = "";
            _value = "";
            _persistent = false;
        }

        /// <summary>
        /// The arguments are stored as given, so a null name or value stays null here.
        /// </summary>
        public GlobaleVariable(string name, string value, bool persistent)
        {
            _name = name;
            _value = value;
            _persistent = persistent;
        }

        public bool Persistent
        {
            get { return _persistent; }
            set { _persistent = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
