using System.Collections.Generic;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Feedback
{
    /// <summary>
    /// Change the min and max bounds of the feedback dot
    /// </summary>
    public class FeedbackSizeCheckBox : CheckBoxFeedbackButton
    {
        //keyword for finding the correct xml element in the button
        private const string _minRadiusPropertyName = "MinRadius";

        //keyword for finding the correct xml element in the button
        private const string _maxRadiusPropertyName = "MaxRadius";

        #region fields
        /// <summary>
        /// Passed to the base constructor and returned by ButtonTypeID, so both always report the
        /// same ID.
        /// </summary>
        private static string _typeID = "{C863EF95-9ABF-4461-8093-4378BD8BC157}";

        private FeedbackSizeCheckBoxUserControl _userControl;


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
        /// Constructor - don't use any of the Document fields in the constructor or we will have problems when calling the
        /// default constructor
        /// </summary>
        public FeedbackSizeCheckBox() : base(_typeID, Resources.EyeTrackingFeedbackSizeCheckBoxName, Resources.EyeTrackingFeedbackSizeCheckBoxDescription, Resources.MainGroup, Resources.SubEyeTracking)
        {

        }
        #endregion


        /// <summary>
        /// Called when the selected property of the checkbox is requested
        /// </summary>
        /// <param name="properties">button properties</param>
        /// <returns>is the selected property of the button true or false</returns>
        protected override bool GetIsSelected(List<IProperty> properties)
        {
            short curFeedbackSize = Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.FocusDotRadius;
            // Bounds are inclusive. With MinRadius 10 and MaxRadius 20, a radius of 15 or 20 is
            // selected and 21 is not. If the lower bound exceeds the upper, no radius is selected.
            // With both properties missing, only radius 0 is selected.
            return curFeedbackSize >= ParseFeedbackSizeLowerBounds(properties) && curFeedbackSize <= ParseFeedbackSizeUpperBounds(properties);
        }

        /// <summary>
        /// Called when we should start editing the properties.
        /// This is called both when we are creating a new button and when we should start editing
        /// and existing button
        /// </summary>
        /// <param name="properties">button properties</param>
        /// <returns>user control with default values set</returns>
        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            // Reused if StartEdit runs twice without StopEdit; both bounds are set again below.
            if (null == _userControl)
            {
                _userControl = new FeedbackSizeCheckBoxUserControl();
            }

            //set default value
			_userControl.FeedbackSizeLowerBounds = ParseFeedbackSizeLowerBounds(properties);
            // Bounds outside 5..50 are ignored by the setters, so the control keeps what it showed
            // before (5 on a new control). A missing bound parses to 0 and is ignored in the same
            // way.
            _userControl.FeedbackSizeUpperBounds = ParseFeedbackSizeUpperBounds(properties);
            return _userControl;
        }

        /// <summary>
        /// Called within the StopEdit method to create a new property list for the button
        /// based on the selections the the user made in the properties user control
        /// </summary>
        /// <returns></returns>
        public override List<IProperty> StopEdit()
        {
            List<IProperty> props = new List<IProperty>();
            if (null != _userControl)
            {
                // The two values are saved independently. If the lower one is larger,
                // GetIsSelected returns false for every radius.
                props.Add(new PropertyClass(_minRadiusPropertyName, _userControl.FeedbackSizeLowerBounds.ToString()));
                props.Add(new PropertyClass(_maxRadiusPropertyName, _userControl.FeedbackSizeUpperBounds.ToString()));
            }

            // Dropping the control makes the next StartEdit build a new one.
            _userControl = null; //remove user control for garbage collection

            return props;
        }

        #region privates
        /// <summary>
        /// Parses the properties and returns the current feedback size
        /// </summary>
        /// <param name="properties">properties</param>
        /// <returns>feedback size</returns>
        private short ParseFeedbackSizeLowerBounds(List<IProperty> properties)
        {
            // On a failed parse TryParse sets size to 0. Missing, non-numeric, fractional or
            // out-of-range text such as "abc", "12.5" or "40000" therefore reads as 0.
            string t = GetPropertyValue(properties, _minRadiusPropertyName, "0");
            short size;
            short.TryParse(t, out size);
            return size;
        }

        /// <summary>
        /// Parses the properties and returns the current feedback size
        /// </summary>
        /// <param name="properties">properties</param>
        /// <returns>feedback size</returns>
        private short ParseFeedbackSizeUpperBounds(List<IProperty> properties)
        {
            // Same parsing as the lower bound: anything unparsable reads as 0.
            string t = GetPropertyValue(properties, _maxRadiusPropertyName, "0");
            short size;
            short.TryParse(t, out size);
            return size;
        }
        #endregion
    }
}
