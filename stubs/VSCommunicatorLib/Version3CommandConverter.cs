// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System;
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    public interface IVersion3CommandConverter
    {
        void AddCommand(string commandId);
        void RegisterCommandToButtonType(string commandName, string buttonTypeId, bool withParameter);
    }

    /// <summary>
    /// The host hands this to a plug-in to convert an old (version 3) script line or button: it
    /// says where the line comes from (Source, DisplayButton), and collects what the plug-in turns
    /// it into (commands with parameters, button and page properties, objects to hide, commands
    /// that become button types). The host reads the result back.
    /// </summary>
    public class Version3CommandConverter : IVersion3CommandConverter
    {
        private readonly List<ScriptCommandClass> _commands = new List<ScriptCommandClass>();
        private readonly List<Tuple<string, string>> _properties = new List<Tuple<string, string>>();
        private readonly List<Tuple<string, string, string>> _buttonProperties = new List<Tuple<string, string, string>>();
        private readonly Dictionary<string, string> _pagePluginProperties = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _displayPluginProperties = new Dictionary<string, string>();
        private readonly List<string> _hiddenObjects = new List<string>();
        private readonly List<Tuple<string, string, bool>> _commandButtonTypes = new List<Tuple<string, string, bool>>();

        public CommandConverterSource Source { get; set; }
        public DisplayButton DisplayButton { get; set; }

        public int Count { get { return _commands.Count; } }
        public List<Tuple<string, string>> Properties { get { return _properties; } }
        public List<Tuple<string, string, string>> ButtonProperties { get { return _buttonProperties; } }
        public Dictionary<string, string> PagePluginProperties { get { return _pagePluginProperties; } }
        public Dictionary<string, string> DisplayPluginProperties { get { return _displayPluginProperties; } }
        public List<string> HiddenObjects { get { return _hiddenObjects; } }
        public List<Tuple<string, string, bool>> CommandButtonTypes { get { return _commandButtonTypes; } }

        public ScriptCommand GetAt(int index)
        {
            return _commands[index];
        }

        public void AddCommand(string commandId)
        {
            _commands.Add(new ScriptCommandClass { CommandID = commandId });
        }

        /// <summary>Adds a parameter to the command added last.</summary>
        public void AddParameter(string name, string value)
        {
            _commands[_commands.Count - 1].Parameters.Add(name, value);
        }

        public void AddCommandWithParameter(string commandId, string name, string value)
        {
            AddCommand(commandId);
            AddParameter(name, value);
        }

        public void AddCommandWith2Parameters(string commandId, string name1, string value1, string name2, string value2)
        {
            AddCommand(commandId);
            AddParameter(name1, value1);
            AddParameter(name2, value2);
        }

        /// <summary>A property of the button type that the line becomes.</summary>
        public void AddProperty(string name, string value)
        {
            _properties.Add(Tuple.Create(name, value));
        }

        public void AddPropertyToButton(string buttonName, string name, string value)
        {
            _buttonProperties.Add(Tuple.Create(buttonName, name, value));
        }

        public void AddPluginPropertyToPage(string pluginPropertyId, string value)
        {
            _pagePluginProperties[pluginPropertyId] = value;
        }

        public void AddPluginPropertyToDisplay(string pluginPropertyId, string value)
        {
            _displayPluginProperties[pluginPropertyId] = value;
        }

        public void HideObject(string objectId)
        {
            _hiddenObjects.Add(objectId);
        }

        public void RegisterCommandToButtonType(string commandName, string buttonTypeId, bool withParameter)
        {
            _commandButtonTypes.Add(Tuple.Create(commandName, buttonTypeId, withParameter));
        }

        /// <summary>Empties the converter for the next line.</summary>
        public void Clear()
        {
            _commands.Clear();
            _properties.Clear();
            _buttonProperties.Clear();
            _pagePluginProperties.Clear();
            _displayPluginProperties.Clear();
            _hiddenObjects.Clear();
            _commandButtonTypes.Clear();
        }
    }
}
