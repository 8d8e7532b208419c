/*
 * Action that switches the active webcam, either to the camera matching the pressed list button or
 * to one given by unique name. Its stored properties hold the scheme as an int and, for the
 * by-name scheme only, the unique name. ShowDialog writes them, and Execute and GetDetails read
 * them back with LoadAsListed and an empty name as defaults. A successful switch is saved to the
 * plugin settings as the default camera with UseFirstFound set to 1, and each Execute ends by
 * refreshing the webcam list buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.WebCamPlugin.Dialogs;
using LanriNia.Communicator.WebCamPlugin.Properties;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.WebCamPlugin
{
    /// <summary>
    /// A choose webcam action for plugin Webcam
    /// </summary>
    public class SelectWebCamAction:PluginCommandClass<WebCamPlugin>
    {
        /// <summary>
        /// GUID defining the type of the WebCam Action
        /// </summary>
        public const string CommandID = "{9552EFB6-F271-460a-9196-7D0C731BB17F}";

        /// <summary>
        /// Property keys; the scheme is saved as the enum's integer text, for example "1" for
        /// LoadByName.
        /// </summary>
        const string PropWebcamLoadScheme = "WebCamLoadScheme";
        const string PropWebcamUniqueName = "WebCamUniqueName";

        /// <summary>
        /// Create the action
        /// </summary>
        public SelectWebCamAction()
            :base( CommandID, Resources.SelectWebCamActionName, Resources.SelectWebCamActionInfo, Resources.WebCamPluginName ,Resources.WebCamPluginName)
        {
            // Marks the action as having a settings dialog and links it to the webcam list button
            // type, whose list index Execute reads.
            HasDialog = true;
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add(WebCamListButtonType.ButtonTypeID);
        }
        /// <summary>
        /// Activate the action
        /// </summary>
        /// <param name="properties">Properties of the action</param>
        public override void Execute(List<IProperty> properties)
        {
            VSCommunicatorLib.DisplayDocument displayDoc = Document.DisplayDocument;
            SelectWebCamScheme LoadScheme = (SelectWebCamScheme)GetPropertyValue(properties, PropWebcamLoadScheme, (int)SelectWebCamScheme.LoadAsListed);
            string WebCamUniqueName = GetPropertyValue(properties, PropWebcamUniqueName, String.Empty);

            if (LoadScheme == SelectWebCamScheme.LoadAsListed)
            {
                // webcam should be selected according to the clicked button in a list
                VSCommunicatorLib.DisplayButton displayButton = null;
                // Reading PressedButton may throw; the error is shown and displayButton stays
                // null, so no camera is switched.
                try
                {
                    displayButton = displayDoc.PressedButton;
                } 
                catch (Exception ex)
                {
                    ExceptionHandler.ShowException(ex);
                }
                // Only a webcam list button carries a list index that maps to a device; other
                // buttons are ignored.
                if (displayButton != null && displayButton.ButtonType.ButtonTypeID.Equals(WebCamListButtonType.ButtonTypeID))
                {
                    int listIndex = displayButton.ButtonType.ListIndex;
                    // The index is rejected when it is outside 0 to Count-1, for example index 2
                    // with two cameras.
                    if (listIndex >=0 && listIndex < displayDoc.Application.Tools.WebCam.Count)
                    {
                        VSCommunicatorLib.WebCam webCam = displayDoc.Application.Tools.WebCam;
                        webCam.ChangeActiveWebCam(listIndex);
                        string uniqueName = displayDoc.Application.Tools.WebCam.GetDeviceUniqueName(listIndex);
                        // Saving the unique name with UseFirstFound = 1 records this camera as the
                        // chosen one, the value the settings dialog reads as a selected camera.
                        Properties.Settings.Default.DefaultCameraUniqueName = uniqueName;
                        Properties.Settings.Default.UseFirstFound = 1;
                        Properties.Settings.Default.Save();
                    }
                }
            }
            else
            {
                // webcam by name:
                if (!WebCamUniqueName.Equals(String.Empty))
                {
                    VSCommunicatorLib.WebCam webCam = displayDoc.Application.Tools.WebCam;
                    webCam.ChangeActiveWebCam2(WebCamUniqueName);
                    Properties.Settings.Default.DefaultCameraUniqueName = WebCamUniqueName;
                    Properties.Settings.Default.UseFirstFound = 1;
                    Properties.Settings.Default.Save();
                }
            }

            // Runs on every path, even when no camera was switched.
            displayDoc.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(WebCamListButtonType.ButtonTypeID);
        }
      
        /// <summary>
        /// Show the dialog used to change the settings of the action
        /// </summary>
        /// <param name="properties">Properties of the action</param>
        /// <returns>True if the settings were accepted</returns>
        public override bool ShowDialog(List<IProperty> properties)
        {
            // Document is the WebCamPlugin instance, which the dialog uses to reach the webcam
            // tool.
            SelectWebCamActionDialog dialog = new SelectWebCamActionDialog(Document);

            dialog.DialogText = Name;
            // The current property values prefill the dialog, falling back to the same defaults
            // Execute uses.
            dialog.LoadScheme = (SelectWebCamScheme)GetPropertyValue(properties, PropWebcamLoadScheme, (int)SelectWebCamScheme.LoadAsListed);
            dialog.WebCamUniqueName = GetPropertyValue(properties, PropWebcamUniqueName, String.Empty);
            if(dialog.ShowDialog() ==DialogResult.OK)
            {
                // The list is rebuilt from scratch, so choosing as-listed drops any name stored
                // earlier.
                properties.Clear();
                properties.Add(new PropertyClass(PropWebcamLoadScheme, ((int)dialog.LoadScheme).ToString()));
                if(dialog.LoadScheme == SelectWebCamScheme.LoadByName)
                    properties.Add(new PropertyClass(PropWebcamUniqueName, dialog.WebCamUniqueName));
                return true;
            }
            // On cancel the properties are left as they were.
            return false;
        }
       

        /// <summary>
        /// Get details of action
        /// </summary>
        /// <returns>Details</returns>
        public override string GetDetails(List<IProperty> properties)
        {
            // Builds the summary text: a fixed resource for as-listed, or a resource prefix plus
            // the friendly name looked up from the stored unique name. An undefined scheme value
            // yields an empty string.
            SelectWebCamScheme LoadScheme = (SelectWebCamScheme)GetPropertyValue(properties, PropWebcamLoadScheme, (int)SelectWebCamScheme.LoadAsListed);
            string WebCamUniqueName = GetPropertyValue(properties, PropWebcamUniqueName, String.Empty);
            string tmp=String.Empty;
            if(LoadScheme == SelectWebCamScheme.LoadAsListed)
            {
                    tmp = Resources.WebCamAsListed;
            } else if (LoadScheme == SelectWebCamScheme.LoadByName)
            {

                tmp = Resources.WebCamInsertName + Document.DisplayDocument.Application.Tools.WebCam.GetDeviceFriendlyName2(WebCamUniqueName);
            } 
            return tmp;
        }

        /// <summary>
        /// Scheme for selecting webcam
        /// </summary>
        public enum SelectWebCamScheme
        {
            /// <summary>
            /// Webcam is selected according to the clicked button
            /// </summary>
            LoadAsListed,
            /// <summary>
            /// Webcam is selected according to the webcam name when this action is executed
            /// </summary>
            LoadByName
        }

        


    }
}
