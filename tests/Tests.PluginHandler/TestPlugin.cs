using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace Tests.PluginHandler
{
    /// <summary>
    /// The tests' own plug-in, handed to the ScriptDialog as a content bundle's plug-in (as the host
    /// hands one over): a button type, a configure dialog and plug-in properties.
    /// </summary>
    public class TestPlugin : PluginClass
    {
        public const string PluginId = "{7E5D0C21-3A4B-4C6D-8E9F-0A1B2C3D4E5F}";
        public const string ButtonTypeId = "{7E5D0C21-3A4B-4C6D-8E9F-0A1B2C3D4E60}";

        /// <summary>The instance the ScriptDialog loaded.</summary>
        public static TestPlugin Loaded;

        public TestPlugin()
        {
            Loaded = this;
            ID = PluginId;
            Name = "Test Plugin";
            ShowConfigure = true;
            ConfigureText = "Test Settings";
            ButtonTypes.Add(new TextButtonType { Plugin = this });
            PluginProperties.Add(new PluginPropertyClass<object>("Speed", PluginPropertyType.String, "slow"));
        }

        public override void ShowConfigureDialog()
        {
            using (var form = new Form { Text = ConfigureText })
            {
                form.ShowDialog();
            }
        }

        public override bool ShowPropertySettingsDialog(List<PluginPropertyValue> propertiesPage, List<PluginPropertyValue> propertiesDisplay, List<PluginPropertyValue> propertiesAllPages)
        {
            propertiesPage.Add(new PluginPropertyValue("Speed", "fast"));
            propertiesDisplay.Add(new PluginPropertyValue("Theme", "dark"));
            return true;
        }

        /// <summary>Draws its "Text" property on the button.</summary>
        public class TextButtonType : PluginButtonTypeClass<object>
        {
            public TextButtonType() : base(ButtonTypeId, "Text Button", "Shows a text", "Test Group")
            {
            }

            public override void UpdateButton(int buttonId, List<IProperty> properties)
            {
                Plugin.DisplayDocument.Display.GetButtonFromID(buttonId).TextObject.Text = properties.Find(p => p.Name == "Text").Value;
            }
        }
    }
}
