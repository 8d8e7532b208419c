using System.Collections.Generic;
using VSCommunicatorLib;

// Earlier copies of IPlugin, IPluginVariable and IPluginProperty, and the IPropertyCollection of that earlier IPlugin, moved out of Plugin.cs; left out of the build (the files IPlugin.cs, IPluginVariable.cs, IPluginProperty.cs hold the ones in use; the IPropertyCollection its callers use is in LanriNia.Communicator.PluginUtilities.ButtonProperties).
namespace LanriNia.Communicator.PluginBase
{
    public interface IPlugin
    {
        /// <summary>
        /// Members an add-on exposes to the host: identity, lifecycle, and the operations,
        /// commands, properties, variables, templates and user settings it supports.
        /// </summary>
        string ID { get; }
        string Name { get; }
        string Version { get; }
        DisplayDocument DisplayDocument { get; }
        /// <summary>
        /// isFirstStart and isLastStop let the add-on tell the first start and the last stop apart
        /// from repeated starts and stops.
        /// </summary>
        void Start(IDisplayDocument document, bool isFirstStart);
        void Stop(bool isLastStop); // The plugin should stop all work.
        void Shutdown(); // The plugin can perform clean up before it is unloaded

        IOperationCollection GetSupportedOperations();
        ICommandCollection GetSupportedCommands();
        IPropertyCollection GetSupportedProperties();
        IVariableCollection GetSupportedVariables();
        List<IPluginUserSetting> GetSupportedUserSettings();
        List<IPluginButtonTemplate> GetSupportedButtonTemplates();
    
        void DoWhenDocumentWasOpened();
        void DoWhenDocumentWasClosed();

        IScriptCommand CreateDefaultScriptCommand(int commandId, List<IProperty> properties);
    }

    public interface IPluginVariable
    {
        string ID { get; set; }
        string Name { get; set; }
        IPlugin Plugin { get; set; }

        KeyboardContextType PreferedKeyboardContext { get; }
    }

    public interface IPluginProperty
    {
        string ID { get; set; }
        PluginPropertyType Type { get; set; }
        string DefaultValue { get; set; }
        IPlugin Plugin { get; set; }

        bool IsTranslatable { get; }
    }

    public interface IPropertyCollection
    {
        int GetCount();
        IPluginProperty GetAt(int index);
        bool IsPropertySupported(string id);
        IPluginProperty GetPropertySetting(string id);
    }
}
