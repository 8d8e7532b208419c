using System.Collections.Generic;
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.ImePlugin.ButtonTypes
{
    /// <summary>
    /// Shows the input method's reading string, the keys typed so far for the current composition;
    /// the plug-in updates it when the host is idle.
    /// </summary>
    internal class ReadingStringButtonType : PluginButtonTypeClass<ImePlugin>
    {
        public const string ButtonTypeID = "{5CA46AE9-27DE-42F8-9D59-9956F8F24445}";

        public ReadingStringButtonType()
            : base(ButtonTypeID, Resources.ReadingStringButtonTypeName, Resources.ReadingStringButtonTypeDescription, Resources.ImePluginName, Resources.ChineseIMESubGroup)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                button.TextObject.Text = Document.ImeHandler.GetReadingString();
            }
        }
    }
}
