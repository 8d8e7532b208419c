/*
 * Defines a configurable command that opens one of several sound-related dialogs in the host
 * application, chosen by a single stored integer property holding a page number. ShowDialog lets
 * the user pick the page and writes it into the property list. Execute reads that number back to
 * choose the dialog, and GetDetails turns it into a localized label. A missing property yields the
 * default page, which opens the general sound settings dialog.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.CoreSettings.Properties;

using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings
{
    [ComVisible(false)]
    public class OpenSoundSettingsDialogCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public const string CommandID = "{E2184BAA-565F-47a4-BFCC-793651B7190F}";

        /// <summary>
        /// Page numbers are stored as the property's integer value; anything other than 1 to 3 is
        /// handled as the default.
        /// </summary>
        public enum PageEnum
        {
            Default_Page        = 0, 
            Audible_Cue_Page    = 1,
            Read_As_You_Type_Page   = 2,
            Playback_Devices_Page = 3
        };
        private const string    OpenSoundSettingsProperty   = "OpenSoundSettings";

        public OpenSoundSettingsDialogCommand(): base (CommandID, Resources.OpenSoundSettingsDialogActionName, Resources.OpenSoundSettingsDialogActionDescription, Resources.MainGroup, Resources.SubSettings)
         {
            // Marks the command as having a parameter dialog.
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            ++ExecuteCount;
            // A missing property gives 0. A stored value such as 7 casts to an undefined PageEnum
            // and takes the default branch, opening the general sound settings.
            PageEnum selectedPageIndex = (PageEnum)GetPropertyValue( properties, OpenSoundSettingsProperty, (int)PageEnum.Default_Page );
            switch( selectedPageIndex )
            {
                case PageEnum.Audible_Cue_Page:
                    Document.DisplayDocument.Application.Dialogs.ConfigureAudibleCue();
                    break;
                case PageEnum.Read_As_You_Type_Page:
                    Document.DisplayDocument.Application.Dialogs.ConfigureReadAsYouType();
                    break;
                case PageEnum.Playback_Devices_Page:
                    Document.DisplayDocument.Application.Dialogs.ConfigurePlaybackDevices();
                    break;
                default:
                    Document.DisplayDocument.Application.Dialogs.SoundSettings();
                    break;
            }
        }

        public override string GetDetails(List<IProperty> properties)
        {
            PageEnum    selectedPageIndex = GetPageIndex( properties );

            string      details = string.Empty;

            // Every case assigns details, so the empty initial value is never returned.
            switch( selectedPageIndex )
            {
                case PageEnum.Audible_Cue_Page:
                    details = Resources.AudibleCuePage;
                    break;
                case PageEnum.Read_As_You_Type_Page:
                    details = Resources.ReadAsYouType;
                    break;
                case PageEnum.Playback_Devices_Page:
                    details = Resources.PlaybackDevicesPage;
                    break;
                default:
                    details = Resources.DefaultPage;
                    break;
            }

            return details;
        }

        public override  bool ShowDialog(List<IProperty> properties)
        {
            // The dialog starts on the currently stored page. On OK the list is replaced by one
            // property, so choosing Playback devices stores "3", and true is returned. Cancel
            // leaves the list untouched and returns false.
            SoundSettingsCommandDialog      dialog 
                = new SoundSettingsCommandDialog(GetPageIndex(properties));
            dialog.DialogText = Name;

            if(dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                properties.Clear();
                properties.Add( new PropertyClass(OpenSoundSettingsProperty, ((int)dialog.GetSelectedDefaultPage()).ToString()) );

                return true;
            }

            return false;
        }

        private PageEnum GetPageIndex(List<IProperty> properties)
        {
            PageEnum       PageIndex;

            // Any exception from reading or converting the property falls back to the default
            // page.
            try
            {
                PageIndex = (PageEnum)GetPropertyValue(properties, OpenSoundSettingsProperty, (int)PageEnum.Default_Page);
                return PageIndex;
            }
            catch (Exception)
            {
                return PageEnum.Default_Page;
            }
        }

    }
}
