using System.Collections.Generic;
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.SkypePlugin.Commands;
using LanriNia.Communicator.SkypeContracts;
using VSCommunicatorLib;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.General
{
    /// <summary>
    /// Shows that the user is being signed in.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class LoggingInStateButtonType : PluginButtonTypeClass<SkypeDocument>
    {
        public const string ButtonTypeID = "{1E3A5C7E-2F4B-4D6A-8E0C-3B5D7F9A1C24}";

        public LoggingInStateButtonType() : base(ButtonTypeID,
            Properties.Resources.LoggingInStateName,
            Properties.Resources.LoggingInStateDescription,
            Properties.Resources.MainGroupName,
            Properties.Resources.GeneralCategory)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.TextObject.Text = Document.LoginState == LoginStateEnum.LoggingIn
                                             ? Properties.Resources.SigningIn
                                             : string.Empty;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateSingleButtonView(Plugin, buttonID, Properties.Resources.LoggingInStateName);
        }
    }
}
