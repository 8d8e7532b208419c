/*
 * Defines a list button type in which each button is visible only while the contacts document's
 * edited phone usage equals the usage stored on that button. Each button stores its usage as an
 * integer string under the SelectPhoneUsage property, and GetStartupDisplay parses it with Both as
 * the fallback. When the document raises OnPhoneNumberUsageChanged, the application is asked to
 * refresh all buttons of this type, so only the matching ones stay shown. StartEdit and StopEdit
 * share one user control: StartEdit creates or reuses it and loads the stored usage, and StopEdit
 * reads the selection back as a property and drops the control.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.ContactsPlugin.Properties;
using System.Globalization;
using LanriNia.Communicator.Utilities;

using VSCommunicatorLib;

namespace LanriNia.Communicator.ContactsPlugin
{
    internal class SelectPhoneUsageButtonType : PluginButtonTypeClass<ContactsDocument>
    {
        private const string buttonTypeID = "{EF8E5C11-DD69-42AE-A8CD-091D19FCC4DF}";
        private const string SelectPhoneUsageProperty = "SelectPhoneUsage";

        /// <summary>
        /// Holds the editing control from StartEdit until StopEdit, and is null otherwise.
        /// </summary>
        private SelectPhoneUsageUserControl mUserControl;

        internal SelectPhoneUsageButtonType(ContactsDocument document) :
            base(buttonTypeID,
                Resources.SelectPhoneUsageButtonTypeName,
                Resources.SelectPhoneUsageButtonTypeDescription,
                Resources.GroupName,
                Resources.EditContactSubgroupName)
        {
            this.IsList = true;
            this.Document = document;
            this.Document.OnPhoneNumberUsageChanged += PhoneNumberUsageChanged;
        }

        private void PhoneNumberUsageChanged()
        {
            // Refreshes every button with this type ID so that their visibility follows the new
            // usage.
            this.Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(buttonTypeID);
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayDocument displayDoc = this.Plugin.DisplayDocument;

            DisplayButton button = displayDoc.Display.GetButtonFromID(buttonID);
            // An ID with no matching button on the display is silently ignored.
            if (button != null)
            {
                bool visible;

                PhoneNumberUsage startDisplay = GetStartupDisplay(properties);
                // For example, a button storing CallingOnly is hidden while the edited usage is
                // Both; the default branch compares against Both for Both and for any other cast
                // value.
                switch (startDisplay)
                {
                    case PhoneNumberUsage.PhoneNumberUsageTextMessageOnly:
                        visible = this.Document.EditedPhoneUsage == PhoneNumberUsage.PhoneNumberUsageTextMessageOnly;
                        break;
                    case PhoneNumberUsage.PhoneNumberUsageCallingOnly:
                        visible = this.Document.EditedPhoneUsage == PhoneNumberUsage.PhoneNumberUsageCallingOnly;
                        break;
                    default:
                        visible = this.Document.EditedPhoneUsage == PhoneNumberUsage.PhoneNumberUsageBoth;
                        break;
                }

                IDisplayObject displayObj = (IDisplayObject)button;
                displayObj.Visible = visible;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayDocument displayDoc = this.Plugin.DisplayDocument;

            DisplayButton button = displayDoc.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // In setup view the button's normal text is locked; visibility is not changed
                // here.
                button.LockNormalText = true;
            }
        }

        private PhoneNumberUsage GetStartupDisplay(List<IProperty> properties)
        {
            PhoneNumberUsage usage = PhoneNumberUsage.PhoneNumberUsageBoth;

            int intval;
            // A missing or non-numeric value keeps the Both default.
            string val = GetPropertyValue(properties, SelectPhoneUsageProperty);
            if (Int32.TryParse(val, NumberStyles.Integer, CultureInfo.InvariantCulture, out intval))
            {
                // Any integer is cast without a range check, so an unknown number reaches
                // UpdateButton's default branch and the user control's setter unchanged.
                usage = (PhoneNumberUsage)intval;
            }

            return usage;
        }

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            if (mUserControl == null)
            {
                mUserControl = new SelectPhoneUsageUserControl();
            }
            // A reused control is given the usage stored on the button being edited, replacing any
            // earlier selection.
            mUserControl.PhoneNumberUsage = this.GetStartupDisplay(properties);

            return mUserControl;
        }

        public override List<IProperty> StopEdit()
        {
            List<IProperty> retVal = new List<IProperty>();

            if (mUserControl != null)
            {
                // The enum is written as its integer value, which GetStartupDisplay parses back.
                retVal.Add(new PropertyClass(SelectPhoneUsageProperty, ((int)mUserControl.PhoneNumberUsage).ToString()));
            }
            // Clearing the field makes the next StartEdit build a new control; calling StopEdit
            // without StartEdit returns an empty list.
            mUserControl = null;

            return retVal;
        }
    }
}
