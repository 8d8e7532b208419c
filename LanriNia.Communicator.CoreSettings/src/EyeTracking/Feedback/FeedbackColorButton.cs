using System.Collections.Generic;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Feedback
{
    /// <summary>
    /// Button whose background shows the tracker's idle feedback colour in the run view, and which
    /// shows fixed resource text in the setup view.
    /// </summary>
    public class FeedbackColorButton : PluginButtonTypeClass<CoreSettingsDocument>
    {
        #region fields

        static string _typeID = "{84B77A30-74DB-4f88-BA81-5B80F37F09C8}";
        #endregion

        #region properties
        /// <summary>
        /// Specifies button ID
        /// </summary>
        public static string ButtonTypeID
        {
            get
            {
                return _typeID;
            }
        }

        protected static string SetupViewButtonText
        {
            get
            {
                return Resources.EyeTrackingFeedbackColorStatusButtonText;
            }
        }
        #endregion
        #region constructors
        /// <summary>
        /// Contructor
        /// </summary>
        public FeedbackColorButton() : base(_typeID, Resources.EyeTrackingFeedbackColorStatusButtonName, Resources.EyeTrackingFeedbackColorStatusButtonDescription, Resources.MainGroup, Resources.SubEyeTracking)
        {

        }
        #endregion

        /// <summary>
        /// Called by Communicator when the app is deciding whether to show or hide the button
        /// Also called after the button is edited.
        /// </summary>
        /// <param name="buttonID">ID of button we are use</param>
        /// <param name="properties">button properties</param>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton b = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (null != b)
            {
                // Byte 0 and byte 2 are swapped, and bits above the low 24 are dropped. For
                // example, 0x00123456 becomes 0x00563412. Applying the same swap twice returns the
                // original value.
                long tobCol = Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.FeedBackColorIdle;
                //feedback color is in BGR
                int tobColorInBGR = (int)(((tobCol & 0xFF) << 16) | (tobCol & 0xFF00) | ((tobCol & 0xFF0000) >> 16));
                b.BackgroundColor = tobColorInBGR;
            }
        }

        /// <summary>
        /// Called by Communicator when the app is deciding whether to show or hide the button
        /// in the Setup View.
        /// </summary>
        /// <param name="buttonID">ID of button we are use</param>
        /// <param name="properties">button properties</param>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton b = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (null != b)
            {
                // Only the text is set in the setup view; the background colour is set by
                // UpdateButton alone.
                b.FixedSetupViewText = SetupViewButtonText;
                b.LockNormalText = true;
            }
        }
    }
}
