using System.Collections.Generic;
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.ButtonProperties;
using LanriNia.Communicator.SkypePlugin.Commands;
using LanriNia.Communicator.SkypePlugin.Controls;
using VSCommunicatorLib;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Message
{
    /// <summary>
    /// Shows the history period kept in its Period property; the button of the period in use is
    /// marked with the plug-in's "selected history period" colours.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class ShowHistoryPeriodButtonType : PluginButtonTypeClass<SkypeDocument>
    {
        public const string ButtonTypeID = "{5B7D9F1A-6C8E-4A0B-B2D4-7E9F1A3C5E68}";

        private SetHistoryPeriodControl _control;

        public ShowHistoryPeriodButtonType() : base(ButtonTypeID,
            Properties.Resources.ShowHistoryPeriodButtonTypeName,
            Properties.Resources.ShowHistoryPeriodButtonTypeDescription,
            Properties.Resources.MainGroupName,
            Properties.Resources.SubHistory)
        {
            DefaultCommands = new List<string> { SetHistoryPeriodAction.CommandID };
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button == null)
            {
                return;
            }

            var period = new ShowHistoryPeriodButtonTypeProperties(properties).HistoryPeriod;
            button.TextObject.Text = SetHistoryPeriodAction.PERIODS[period];

            if (!Document.HistoryPeriodListButtonStyle.StyleIsApplied)
            {
                string color = GetPluginPropertyValue("{A682817D-9762-4265-A31A-579AD17C16DC}", button);
                string borderColor = GetPluginPropertyValue("{9E70A4D9-8241-4223-8E14-6EF415829E53}", button);
                string border = GetPluginPropertyValue("{4678959E-37CF-454C-8CBE-4BA520ADA6ED}", button);
                int colorValue, borderColorValue, borderValue;
                if (int.TryParse(color, out colorValue) && int.TryParse(borderColor, out borderColorValue) && int.TryParse(border, out borderValue))
                    Document.HistoryPeriodListButtonStyle.SetStyle(colorValue, borderColorValue, borderValue);
            }

            if (Document.GetHistoryPeriod() == (int)period)
            {
                new ButtonAttributes(button)
                    {
                        BorderColor = Document.HistoryPeriodListButtonStyle.BorderColor,
                        BorderThickness = Document.HistoryPeriodListButtonStyle.BorderThickeness,
                        BGColor = Document.HistoryPeriodListButtonStyle.BackgroundColor
                    }.ApplyButtonAttributes(button);
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateSingleButtonView(Plugin, buttonID,
                SetHistoryPeriodAction.PERIODS[new ShowHistoryPeriodButtonTypeProperties(properties).HistoryPeriod]);
        }

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            if (_control == null)
            {
                _control = new SetHistoryPeriodControl
                    {
                        HistoryPeriod = new ShowHistoryPeriodButtonTypeProperties(properties).HistoryPeriod
                    };
            }

            return _control;
        }

        public override List<IProperty> StopEdit()
        {
            var result = new List<IProperty>();
            new ShowHistoryPeriodButtonTypeProperties(result).HistoryPeriod = _control.HistoryPeriod;
            _control = null;
            return result;
        }
    }
}
