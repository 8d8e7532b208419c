using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.ChatPlugin.Properties;
namespace LanriNia.Communicator.ChatPlugin.PluginVariables
{
    /// <summary>
    /// Plugin variable for the login password. It is registered under VariableID with a display
    /// name taken from the plugin's resources, and it keeps the chat document it was built for.
    /// </summary>
    class LoggInPassword : PluginVariableClass
    {
        public LoggInPassword(IChatDocument document)
            : base(LoggInPassword.VariableID, Resources.LoggInPassPluginVariableName)
        {
            this.SetValue("", false);
            _document = document;
        }
        IChatDocument _document;
        public const string VariableID = "{1F3DA243-3040-4ff1-9D8E-AB39A964DE2B}";
    }
}
