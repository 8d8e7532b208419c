/*
 * Defines a list button type whose buttons each show a weekday name, chosen by the button's
 * position in the list, in a form set by a stored abbreviation property. Editing runs in two
 * steps: StartEdit creates or reuses a WeekDayNameUserControl and fills it from the property list,
 * then StopEdit reads the checkbox back into a new property list and drops the control. StartEdit
 * must therefore come before StopEdit for the setting to be kept. In setup view each button shows
 * a resource text carrying its 1-based position instead of the day name.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.CalendarPlugin.UserControls;

namespace LanriNia.Communicator.CalendarPlugin
{
    class DayNameButton : SelectableListButtonTypeClass<CalendarDocument>
    {
        /// <summary>
        /// Property key under which the abbreviation flag is stored as the text "1" or "0".
        /// </summary>
        private const string _showAbbreviationProperty = "abbreviation";

        /// <summary>
        /// Editor control that lives between StartEdit and StopEdit and is null outside that span.
        /// </summary>
        private UserControls.WeekDayNameUserControl _userControl;

        public static string ButtonTypeID
        {
            get { return "{4B7ED264-F49B-4059-AD6F-4B5D02A4B097}"; }
        }

        public DayNameButton() :
            base(ButtonTypeID, Properties.Resources.WeekDayNameButtonName, 
            Properties.Resources.WeekDayNameButtonInfo, Properties.Resources.PluginName, 
            Properties.Resources.Week)
        {
            // Marks this type as a list, whose buttons are told apart by ButtonType.ListIndex as
            // used below.
            IsList = true;
            _userControl = null;
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            // An ID that matches no button on the display is ignored.
            if (button != null)
            {
                string abb = GetPropertyValue(properties, _showAbbreviationProperty);
                // The list index picks the day, and the raw property text is passed on unchanged
                // to pick the full or short form.
                button.TextObject.Text = Document.GetDayOfWeekAsString(button.ButtonType.ListIndex, abb);
            }
        }        

        public override ButtonPropertiesUserControl  StartEdit(List<IProperty> properties)
        {
 	        if (_userControl == null)
            {
                _userControl = new WeekDayNameUserControl();
            }
            string abb = GetPropertyValue(properties, _showAbbreviationProperty);
            // Only the exact, case-sensitive text "1" checks the box; any other value, null
            // included, leaves it cleared.
            if(string.Compare(abb, "1", false) == 0)
            {
                _userControl.Abbreviation = 1;
            }
            else
            {
                _userControl.Abbreviation = 0;
            }
            return _userControl;
        }

        public override List<IProperty> StopEdit()
        {
 	        // Without a preceding StartEdit the control is null and an empty list comes back.
 	        List<IProperty> p = new List<IProperty>();
            if(_userControl != null)
            {
                int abb = _userControl.Abbreviation;
                p.Add(new PropertyClass(_showAbbreviationProperty, abb.ToString()));
            }
            // Clearing the field makes the next StartEdit build a fresh control.
            _userControl = null;
            return p;
        }

        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            
        }

        protected override bool IsSelectedItem(int buttonListIndex)
        {
            // Returns false for every index, so no day-name button ever counts as the selected
            // item.
            return false;
        }

        protected override ButtonAttributes GetSelectedItemButtonAttributes(IDisplayButton button, List<IProperty> properties)
        {
            ButtonAttributes atts = new ButtonAttributes();
            return atts;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            if (Document != null && Document.DisplayDocument != null)
            {
                DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
                if (button != null)
                {
                    string text = Properties.Resources.DayNameItemSetupViewText;
                    // The placeholder takes the 1-based position, so the button at ListIndex 0
                    // shows "1".
                    text = text.Replace("%1%", (button.ButtonType.ListIndex + 1).ToString());
                    button.FixedSetupViewText = text;
                    button.LockNormalText = true;
                }
            }
        }
    }
}
