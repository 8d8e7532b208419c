/*
 * Pages the profile list backwards or forwards according to a stored ScrollDirection property.
 * ShowDialog lets the user pick the direction and stores it as the property's integer value.
 * Execute reads that value back and calls PreviousPage or NextPage on the shared
 * ProfileListHandler, which wraps around and refreshes the profile buttons. GetDetails turns the
 * same value into a localized label.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Profiles
{
    public class ProfileListScrollCommand : PluginCommandClass<CoreSettingsDocument>
    {
        /// <summary>
        /// Key under which the direction is written by ShowDialog and read by Execute and
        /// GetDetails; all three must use the same key.
        /// </summary>
        private const string ScrollDirectionPropertyName = "ScrollDirection";

        public static string CommandID => @"{1A90E892-C4C7-4785-AC83-727B9450E9DE}";

        public ProfileListScrollCommand() 
            : base(CommandID, Resources.EyeTrackingProfileListScrollCommandName, Resources.EyeTrackingProfileListScrollCommandDescription, Resources.MainGroup, Resources.EyeTrackingProfilesSubGroup)
        {
            HasDialog = true;
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add(ProfileListButtonType.ButtonTypeID);
        }

        public override void Execute(List<IProperty> properties)
        {
            // Up is the fallback passed here, so a command with no stored direction pages
            // backwards.
            var scrollDirection = GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Up);

            // Any value other than Up (previous) pages forwards.
            if (scrollDirection == (int)ScrollDirection.Up)
            {
                Document.ProfileHandler.ProfileListHandler.PreviousPage();
            }
            else
            {
                Document.ProfileHandler.ProfileListHandler.NextPage();
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            using (var dlg = new VerticalScrollDirectionDialog(Name))
            {
                try
                {
                    // Reading the stored value is guarded, so a bad property is reported but the
                    // dialog still opens.
                    dlg.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, 0);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.ShowException(ex);
                }
            
                var result = (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK);
                if (result)
                {
                    // On OK the list is cleared so it holds only the single ScrollDirection
                    // property; on cancel the caller's properties are left as they were.
                    properties.Clear();

                    var prop = new PropertyClass(ScrollDirectionPropertyName, ((int)dlg.ScrollDirection).ToString());
                    properties.Add(prop);
                }
                return result;
            }
        }

        public override string GetDetails(List<IProperty> properties)
        {
            ScrollDirection scrollDirection = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Up);
            string direction = string.Empty;
            // Any direction other than Up and Down gets an empty detail string.
            switch (scrollDirection)
            {
                case ScrollDirection.Up:
                    direction = Resources.EyeTrackingProfilePrevious;
                    break;
                case ScrollDirection.Down:
                    direction = Resources.EyeTrackingProfileNext; ;
                    break;
                default:
                    break;
            }
            return direction;
        }
    }
}
