/*
 * Provides a check-box button type that is selected when its stored activation type equals the eye
 * tracker's current ClickType. The type is read from and written to the button's property list
 * through ActivationTypeStatusButtonProperties. An ActivationTypeCheckBoxUserControl edits it:
 * StartEdit creates the control and keeps it, and StopEdit reads it back and drops it. StopEdit
 * must therefore follow StartEdit.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Activation
{
    public class ActivationTypeCheckBox : CheckBoxFeedbackButton
    {
        public static string ButtonTypeID { get { return "{8AD10093-E950-4e2e-ABCE-4E8F7045FC2C}"; } }

        public ActivationTypeCheckBox()
            : base(
                ButtonTypeID,
                Resources.EyeTrackingActivationTypeCheckBoxName,
                Resources.EyeTrackingActivationTypeCheckBoxDescription,
                Resources.MainGroup,
                Resources.SubEyeTracking)
        {
        }

        /// <summary>
        /// The live ClickType is read on every call, so the result follows any later change to it.
        /// The enum is cast to short to match ClickType.
        /// </summary>
        protected override bool GetIsSelected(List<IProperty> propertiesList)
        {
            ActivationTypeStatusButtonProperties cp = new ActivationTypeStatusButtonProperties(propertiesList);
            return (Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.ClickType == (short)cp.ActivationType);
        }

        private ActivationTypeCheckBoxUserControl _userControl;

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> propertiesList)
        {
            ActivationTypeStatusButtonProperties cp = new ActivationTypeStatusButtonProperties(propertiesList);
            _userControl = new ActivationTypeCheckBoxUserControl();
            _userControl.CurrentType = cp.ActivationType;
            return _userControl;
        }

        public override List<IProperty> StopEdit()
        {
            var propertiesList = new List<IProperty>();
            // The list starts empty, so the returned properties hold only what the wrapper writes
            // for ActivationType.
            var cp = new ActivationTypeStatusButtonProperties(propertiesList);
            cp.ActivationType = _userControl.CurrentType;
            _userControl = null;
            return propertiesList;
        }
    }
}
