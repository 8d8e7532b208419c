using System.Collections.Generic;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Feedback
{
    /// <summary>
    /// Data input button callback for the feedback size.
    /// </summary>
    public class FeedbackSizeStatusButton : TextStatusButtonType
    {
        #region fields

        /// <summary>
        /// Passed to the base constructor and returned by ButtonTypeID, so both always report the
        /// same ID.
        /// </summary>
        static string _typeID = "{7CD5B264-4D0B-47d3-8779-E004A6A5D6D3}";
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

        #endregion
        #region constructors
        /// <summary>
        /// Contructor
        /// </summary>
       public FeedbackSizeStatusButton() : base(_typeID, Resources.EyeTrackingFeedbackSizeStatusButtonName, Resources.EyeTrackingFeedbackSizeStatusButtonDescription, Resources.MainGroup, Resources.SubEyeTracking)
        {

        }
        #endregion

       /// <summary>
       /// Returns the current feedback size
       /// </summary>
       /// <param name="properties">button properties</param>
       /// <returns>string with current feedback size</returns>
       public override string GetButtonRunViewText(List<IProperty> properties)
       {
           // Reads the live radius from the wrapper and ignores the button properties, so every
           // button of this type shows the same text. A radius of 20 gives "20 " followed by the
           // PixelShortcut text.
           return string.Format("{0} {1}", Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.FocusDotRadius, Resources.PixelShortcut);
       }
    }
}
