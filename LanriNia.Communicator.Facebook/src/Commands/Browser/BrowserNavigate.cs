using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.Forms;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.Commands.Browser
{
    /// <summary>
    /// Moves through the open browser's page, one or five elements forward or back (as the Tab
    /// key does), or enters the selected element.
    /// </summary>
    internal class BrowserNavigate : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{403A0244-4A4E-43A5-B419-C769C37CF8E2}";
        private const string TypeProperty = "Type";

        public BrowserNavigate()
            : base(CommandId, Resources.CommandBrowserNavigateName, Resources.CommandBrowserNavigateDescription, Resources.MainGroupName, Resources.SubBrowser)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            if (!Document.Browser.Active())
            {
                return;
            }

            switch (GetNavigateType(properties))
            {
                case BrowserNavigateType.MoveForwardOne:
                    SendKeys.SendWait("{TAB}");
                    break;
                case BrowserNavigateType.MoveBackOne:
                    SendKeys.SendWait("+{TAB}");
                    break;
                case BrowserNavigateType.MoveForwardFive:
                    SendKeys.SendWait("{TAB 5}");
                    break;
                case BrowserNavigateType.MoveBackFive:
                    SendKeys.SendWait("+{TAB 5}");
                    break;
                case BrowserNavigateType.Enter:
                    SendKeys.SendWait("{ENTER}");
                    break;
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            using (var dialog = new Forms.BrowserNavigate(GetNavigateType(properties)))
            {
                dialog.DialogText = Name;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                properties.Clear();
                properties.Add(new PropertyClass(TypeProperty, ((int)dialog.Type).ToString(CultureInfo.InvariantCulture)));
            }

            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            BrowserNavigateType type = GetNavigateType(properties);
            return Resources.ResourceManager.GetString("BrowserNavigateTypeNames" + type, Resources.Culture) ?? type.ToString();
        }

        private BrowserNavigateType GetNavigateType(List<IProperty> properties)
        {
            return (BrowserNavigateType)GetPropertyValue(properties, TypeProperty, (int)BrowserNavigateType.MoveForwardOne);
        }
    }
}
