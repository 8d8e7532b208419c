/*
 * Moves the calendar document back one month. An optional stored flag is passed as a true or false
 * value to Document.PreviousMonth. ShowDialog sets this flag and writes it into the property list.
 * GetDetails shows the setting, and Execute reads it on each run.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Dialogs;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    public class PreviousMonthCommand : PluginCommandClass<CalendarDocument>
    {
        /// <summary>
        /// The key name matches the one in NextMonthCommand. The stored value is "True" or "False",
        /// and a missing value reads as false.
        /// </summary>
        public const string SelectFirstDayProperty = "SelectFirstDayProperty";

        #region Public properties

        public static string CommandId
        {
            get { return "{47BFF0FF-194A-4b87-9471-FFE8323290F5}"; }
        }

        #endregion

        #region Constructore

        public PreviousMonthCommand()
            : base(CommandId, Resources.PreviousMonthCommandName,
                   Resources.PreviousMonthCommandInfo,
                   Resources.PluginName, Resources.Month)
        {
            HasDialog = true;
        }

        #endregion

        #region interface methods

        public override void Execute(List<IProperty> properties)
        {
            // It falls back to false, so commands saved without the property still run.
            bool selectFirstDay = GetPropertyValue(properties, SelectFirstDayProperty, false);
            Document.PreviousMonth(selectFirstDay);
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            NextPrevMonthActionDialog dialog = new NextPrevMonthActionDialog(Resources.SelectFirstDayPreviousMonth);
            dialog.DialogText     = Name;
            dialog.SelectFirstDay = GetPropertyValue(properties, SelectFirstDayProperty, false);

            // A cancelled dialog returns false and keeps the existing properties.
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;           
        
            // The list is cleared first so that repeated edits never leave duplicate entries for
            // the flag.
            properties.Clear();
            properties.Add(new PropertyClass(SelectFirstDayProperty, dialog.SelectFirstDay.ToString()));
            
            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            bool selectFirstDay = GetPropertyValue(properties, SelectFirstDayProperty, false);
            if (selectFirstDay)
                return Resources.SelectFirstDayPreviousMonth;
            return String.Empty;
        }

        #endregion
    }
}
