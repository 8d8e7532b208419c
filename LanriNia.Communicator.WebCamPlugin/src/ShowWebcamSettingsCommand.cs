using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;


namespace LanriNia.Communicator.WebCamPlugin
{
    /// <summary>
    /// Command that opens the plugin's webcam settings dialog; it is registered with the plugin in
    /// the WebCamPlugin constructor.
    /// </summary>
    class ShowWebcamSettingsCommand : PluginCommandClass<WebCamPlugin>
    {
        /// <summary>Command Identifier</summary>
        public const string CommandID = "{FB862BC3-1BDD-46A4-8089-65D8F9ACE13C}";

    public ShowWebcamSettingsCommand()
      : base("{FB862BC3-1BDD-46A4-8089-65D8F9ACE13C}", Properties.Resources.WebcamSettingsCommandName, Properties.Resources.WebcamSettingsCommandDescription, Properties.Resources.WebCamPluginName, Properties.Resources.WebCamSettings)
    {
      // Marks the command as one that only applies to buttons.
      ButtonOnlyCommand = true;
    }

    /// <summary>
    /// Execute command.
    /// </summary>
    /// <param name="properties">Additional parameters used by WB code to pass information to the command.</param>
    public override void Execute(List<IProperty> properties)
    {
      // Plugin is assigned by the WebCamPlugin constructor before any command can run.
      Plugin.ShowConfigureDialog();
    }
    }
}
