/*
 * Moves the calendar document forward one month. An optional stored flag passes a true or false
 * value to Document.NextMonth. ShowDialog lets the user set this flag and writes it back into the
 * command's property list. GetDetails describes the setting, and Execute reads it again each time
 * it runs.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Dialogs;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    public class NextMonthCommand : PluginCommandClass<CalendarDocument>
    {

        #region propertry name defines

        /// <summary>
        /// Its value is the bool's ToString text, "True" or "False". When it is missing, it is read
        /// as false.
        /// </summary>
        public const string SelectFirstDayProperty = "SelectFirstDayProperty";

        #endregion 

        #region Public properties

        public static string CommandId
        {
            get { return "{2E75B86D-0F45-4a63-BC2C-77A9E786DF36}"; }
        }

        #endregion

        #region Constructore

        public NextMonthCommand()
            : base (CommandId, Resources.NextMonthCommandName, Resources.NextMonthCommandInfo, Resources.PluginName, Resources.Month)
        {
            // Tells the host that ShowDialog has a dialog to offer for this command.
            HasDialog = true;
        }

        #endregion

        #region implemented abstract methods

        public override void  Execute(List<IProperty> properties)
        {
            bool selectFirstDay = GetPropertyValue(properties, SelectFirstDayProperty, false);
            Document.NextMonth(selectFirstDay);
        }


        #endregion

        #region override methods

        /// <summary>
        /// On cancel it returns false and leaves the properties untouched. On OK it replaces the
        /// whole list, so only this single property remains.
        /// </summary>
        public override bool ShowDialog(List<IProperty> properties)
        {
            NextPrevMonthActionDialog dialog = new NextPrevMonthActionDialog(Resources.SelectFirstDayNextMonth);
            dialog.DialogText     = Name;
            dialog.SelectFirstDay = GetPropertyValue(properties, SelectFirstDayProperty, false);

            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;           
        
            properties.Clear();
            properties.Add(new PropertyClass(SelectFirstDayProperty, dialog.SelectFirstDay.ToString()));
            
            return true;
        }

        /// <summary>
        /// An empty string means no extra detail when the flag is off or missing.
        /// </summary>
        public override string GetDetails(List<IProperty> properties)
        {
            bool selectFirstDay = GetPropertyValue(properties, SelectFirstDayProperty, false);
            if (selectFirstDay)
                return Resources.SelectFirstDayNextMonth;
            return String.Empty;
        }
        #endregion
    }
}
