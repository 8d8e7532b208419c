using System.Collections.Generic;
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.SkypePlugin.Commands;
using VSCommunicatorLib;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.General
{
    /// <summary>
    /// Warns when no account has been set up.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class AccountConfigurationButtonType : PluginButtonTypeClass<SkypeDocument>
    {
        public const string ButtonTypeID = "{3A5C7E9A-4B6D-4F8C-A0E2-5D7F9B1C3E46}";

        public AccountConfigurationButtonType() : base(ButtonTypeID,
            Properties.Resources.AccountConfigurationName,
            Properties.Resources.AccountConfigurationDescription,
            Properties.Resources.MainGroupName,
            Properties.Resources.GeneralCategory)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.TextObject.Text = Document.AccountIsConfigured
                                             ? string.Empty
                                             : Properties.Resources.AccountConfigurationWarning;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateSingleButtonView(Plugin, buttonID, Properties.Resources.AccountConfigurationName);
        }
    }
}
