/*
 * Command that resets the picture browser's position, either one level up or to the top, depending
 * on a stored property. ShowDialog writes that property from GotoDialog, GetDetails describes it,
 * and Execute applies it to the browser's last filter.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PictureViewer.Commands.Dialogs;
using LanriNia.Communicator.PictureViewer.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class GoToTop : PluginCommandClass< PictureViewerDocument>
    {
        public const string CommandID = "{25DE3874-D427-42cc-9292-4B00077951C3}";

        public const string OneUpPropName = "IsOneUp";

        public GoToTop()
            : base(CommandID, Resources.CommandGoToTop, Resources.CommandGoToTopDescription,
                    Resources.PluginName, Resources.PictureBrowserSubGroup)
        {
            this.HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // Looks up the browser page handler by the plugin's browser name. LastFilter is cast
            // to PictureViewerFilter, so any other filter type makes the cast throw.
            PageHandler armh = base.Document.GetPageHandler(((PictureViewerPlugin)(Plugin)).GetBrowserName(), "");//must use Name to differentiate types

            ((PictureViewerFilter)armh.LastFilter).ResetPosition(GetOneUp(properties));
        }

        public override string GetDetails(List<IProperty> properties)
        {
            if (GetOneUp(properties))
            {
                return Resources.NavigateOneUp;
            }

            return Resources.NavigateToTop;
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            GotoDialog pd = new GotoDialog(Name, GetOneUp(properties));

            if (pd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The property list is replaced, so IsOneUp is the only entry saved; bool.ToString
                // stores it as "True" or "False".
                properties.Clear();

                properties.Add(new PropertyClass(OneUpPropName, pd.SelectedOneUp.ToString()));

                return true;
            }

            return false;
        }

        /// <summary>
        /// Defaults to one level up when the property is absent.
        /// </summary>
        private bool GetOneUp(List<IProperty> properties)
        {
            return base.GetPropertyValue(properties, OneUpPropName, true);
        }
    }
}
