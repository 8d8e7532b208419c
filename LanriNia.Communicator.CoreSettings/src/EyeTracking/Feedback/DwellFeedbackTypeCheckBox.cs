using System.Collections.Generic;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Feedback
{
    /// <summary>
    /// Change the feedback type of the dwell character to clock or shrinking dot
    /// </summary>
    public class DwellFeedbackTypeCheckBox : CheckBoxFeedbackButton
    {
        //keyword for finding the correct xml element in the button
        private const string _typePropertyName = "Type";

        #region fields
        /// <summary>
        /// Passed to the base constructor and returned by ButtonTypeID, so both always report the
        /// same ID.
        /// </summary>
        static string _typeID = "{05650504-EF48-4c8f-82E1-807E7691FA8A}";

        private DwellFeedbackTypeCheckBoxUserControl _userControl;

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
        public DwellFeedbackTypeCheckBox() : base(_typeID, Resources.EyeTrackingDwellFeedbackTypeCheckBoxName, Resources.EyeTrackingDwellFeedbackTypeCheckBoxDescription, Resources.MainGroup, Resources.SubEyeTracking)
        {
        }
        #endregion


        #region overrides
        /// <summary>
        /// Called when the selected property of the checkbox is requested
        /// </summary>
        /// <param name="properties">button properties</param>
        /// <returns>true if the current dwell feedback type is the one of the button</returns>
        protected override bool GetIsSelected(List<IProperty> properties)
        {
            // Selected only when the wrapper's current dwell feedback type equals this button's
            // stored type. The comparison uses the enum's numeric value, so DwellFeedbackType
            // numbers must line up with the wrapper's values.
            return Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.FeedBackType == (short)ParseFeedbackType(properties);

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
            // The control is reused if StartEdit runs again before StopEdit. The type is
            // re-applied below every time, so a reused control still shows the button now being
            // edited.
            if (null == _userControl)
            {
                _userControl = new DwellFeedbackTypeCheckBoxUserControl();
            }

            //set default value
            _userControl.CurrentType = ParseFeedbackType(properties);

            return _userControl;
        }

        /// <summary>
        /// Called within the StopEdit method to create a new property list for the button
        /// based on the selections the the user made in the properties user control
        /// </summary>
        /// <returns></returns>
        public override List<IProperty> StopEdit()
        {
            // Without a prior StartEdit there is no control, and the returned list is empty.
            List<IProperty> props = new List<IProperty>();
            if (null != _userControl)
            {
                // Saved in integer form. ParseFeedbackType also accepts the enum name for older
                // buttons.
                props.Add(new PropertyClass(_typePropertyName, ((int)_userControl.CurrentType).ToString()));
            }

            // Dropping the control makes the next StartEdit build a new one.
            _userControl = null; //remove user control for garbage collection

            return props;
        }

        #endregion

        #region privates
        /// <summary>
        /// Parses the properties and returns the current feddback type
        /// </summary>
        /// <param name="properties">properties</param>
        /// <returns></returns>
        private DwellFeedbackType ParseFeedbackType(List<IProperty> properties)
        {
            // A button with no Type property reads as Clock.
            string type = GetPropertyValue(properties, _typePropertyName, ((int)DwellFeedbackType.Clock).ToString());
            // Any text that is neither the number nor the exact name of ShrinkingDot or Invisible
            // falls back to Clock. The name match is case-sensitive, so "shrinkingdot" or "9" both
            // give Clock.
            DwellFeedbackType currentType = DwellFeedbackType.Clock;
            //string representation of enum for backward compatibility
            if (type == ((int)DwellFeedbackType.ShrinkingDot).ToString() || type == DwellFeedbackType.ShrinkingDot.ToString())
            {
                currentType = DwellFeedbackType.ShrinkingDot;
            }
            else if (type == ((int)DwellFeedbackType.Invisible).ToString() || type == DwellFeedbackType.Invisible.ToString())
            {
                currentType = DwellFeedbackType.Invisible;
            }
            return currentType;
        }
        #endregion
    }
}
