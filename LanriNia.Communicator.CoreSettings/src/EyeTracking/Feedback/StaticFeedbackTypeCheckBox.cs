using System.Collections.Generic;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Feedback
{
    /// <summary>
    /// Change the static feedback type to circle or invisible
    /// </summary>
    public class StaticFeedbackTypeCheckBox : CheckBoxFeedbackButton
    {
        //keyword for finding the correct xml element in the button
        private const string _typePropertyName = "Type";

        #region fields
        /// <summary>
        /// Passed to the base constructor and returned by ButtonTypeID, so both always report the
        /// same ID.
        /// </summary>
        private static string _typeID = "{8C1DFDDB-F95A-4782-8865-4D0DC2371841}";

        private StaticFeedbackTypeCheckBoxUserControl _userControl;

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
        public StaticFeedbackTypeCheckBox() : base(_typeID, Resources.EyeTrackingStaticFeedbackTypeCheckBoxName, Resources.EyeTrackingStaticFeedbackTypeCheckBoxDescription, Resources.MainGroup, Resources.SubEyeTracking)
        {
        }
        #endregion


        #region overrides
        /// <summary>
        /// Called when the selected property of the checkbox is requested
        /// </summary>
        /// <param name="properties">button properties</param>
        /// <returns>true if the current static feedback type is the one of the button</returns>
        protected override bool GetIsSelected(List<IProperty> properties)
        {
            // Selected only when the wrapper's static feedback type equals the stored type. The
            // comparison uses the enum's numeric value, so StaticFeedbackType numbers must line up
            // with the wrapper's values.
            return Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.StaticFeedBackType == (short)ParseFeedbackType(properties);
            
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
            // re-applied below every time.
            if (null == _userControl)
            {
                _userControl = new StaticFeedbackTypeCheckBoxUserControl();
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
            // Without a prior StartEdit the returned list is empty.
            List<IProperty> props = new List<IProperty>();
            if (null != _userControl)
            {
                // Saved in integer form. ParseFeedbackType also accepts the enum name.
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
        private StaticFeedbackType ParseFeedbackType(List<IProperty> properties)
        {
            // A button with no Type property reads as Circle.
            string type = GetPropertyValue(properties, _typePropertyName, ((int)StaticFeedbackType.Circle).ToString());
            // Only the exact number or case-sensitive name of Invisible selects Invisible.
            // Anything else, such as "invisible" or "5", gives Circle.
            StaticFeedbackType currentType = StaticFeedbackType.Circle;

            //string representation of enum for backward compatibility
            if (type == ((int)StaticFeedbackType.Invisible).ToString() || type == StaticFeedbackType.Invisible.ToString())
            {
                currentType = StaticFeedbackType.Invisible;
            }
            return currentType;
        }
        #endregion
    }
}
