/*
 * Plugin variable for the login name. It is registered under VariableID with a display name taken
 * from the plugin's resources, and it keeps the chat document it was built for.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.ChatPlugin.Properties;
namespace LanriNia.Communicator.ChatPlugin.PluginVariables
{
    class LoggInName : PluginVariableClass
    {
        public LoggInName(IChatDocument document)
            : base(LoggInName.VariableID, Resources.LoggInNamePluginVariableName)
        {
            this.SetValue("", false);
            _document = document;
        }
        IChatDocument _document;
        public const string VariableID = "{B4D73D1C-3E20-4199-B4D5-70154F494F50}";
    }
}
