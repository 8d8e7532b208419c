/*
 * Stores, describes and applies a shift of the start of the appointment being created. ShowDialog
 * lets the user pick a unit and an amount and stores them as two properties. Execute hands them to
 * AppointmentHandler.AddjustAppointmentStart. GetDetails turns the same pair into display text.
 * Each reader applies the same fallback: the amount defaults to 5 when the unit is Minute and to 1
 * for any other unit.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.CalendarPlugin.Dialogs;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class NewAppointmentAdjustStartTimeCommand : PluginCommandClass<CalendarDocument>
    {
        public NewAppointmentAdjustStartTimeCommand()
            : base(CommandId, Properties.Resources.AdjustStartTimeValueCommandName, Properties.Resources.AdjustStartTimeValueCommandInfo, Properties.Resources.PluginName, Properties.Resources.NewAppointment)
        {
            HasDialog = true;
        }

        /// <summary>
        /// Identifier under which this command is registered. It must not change once it is saved.
        /// </summary>
        public static string CommandId
        {
            get { return "{36D51C3E-94C5-44df-879E-E1DDA89F6788}"; }
        }

        /// <summary>
        /// Property key for the unit, saved as the integer form of
        /// AppointmentHandler.AjustmentType.
        /// </summary>
        private const string AdjustmentType = "AdjustmentType";
        private const string AdjustmentValue = "AdjustmentValue";

        public override void Execute(List<IProperty> properties)
        {
            // The unit falls back to Minute when none is stored.
            int Type = GetPropertyValue(properties, AdjustmentType, (int)AppointmentHandler.AjustmentType.Minute);
            int Value;
            // The amount's fallback follows the unit. A missing unit and a missing amount give 5
            // minutes, while a stored Year without an amount gives 1.
            if(Type == (int)AppointmentHandler.AjustmentType.Minute)
                Value = GetPropertyValue(properties, AdjustmentValue, 5);
            else
                Value = GetPropertyValue(properties, AdjustmentValue, 1);

            // No validation is done here, so the stored integer is cast to the enum as is.
            Document.AppointmentHandler.AddjustAppointmentStart((AppointmentHandler.AjustmentType) Type, Value);
       }

        public override bool ShowDialog(List<IProperty> properties)
        {
            var dialog = new NewAppointmentAdjustStartTimeCommandDialog();
            dialog.DialogText = Name;
            try
            {
                // The dialog is pre-filled from the saved properties. Any exception is shown
                // through ExceptionHandler instead of stopping the dialog.
                dialog.AdjustType = (AppointmentHandler.AjustmentType) GetPropertyValue(properties, AdjustmentType, (int)AppointmentHandler.AjustmentType.Minute);
                if (dialog.AdjustType == AppointmentHandler.AjustmentType.Minute)
                    dialog.Value = GetPropertyValue(properties, AdjustmentValue, 5);
                else
                    dialog.Value = GetPropertyValue(properties, AdjustmentValue, 1);

            }
            catch (System.Exception err)
            {
                ExceptionHandler.ShowException(err);
            }

            // Anything other than OK returns false, and the saved properties stay as they were.
            if (dialog.ShowDialog() != DialogResult.OK)
                return false;

            // The old entries are cleared first, so exactly one unit and one amount remain. For
            // example, Minute with 15 is written as the enum's integer and "15".
            properties.Clear();
            properties.Add(new PropertyClass(AdjustmentType, ((int)dialog.AdjustType).ToString()));
            properties.Add(new PropertyClass(AdjustmentValue, dialog.Value.ToString()));

            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            int AjustType = GetPropertyValue(properties, AdjustmentType, (int)AppointmentHandler.AjustmentType.Minute);
            string AdType = string.Empty;
            // A stored value matching none of the five units leaves AdType empty.
            switch ((AppointmentHandler.AjustmentType)AjustType)
            {
                case (AppointmentHandler.AjustmentType.Minute):
                    AdType = Properties.Resources.Minutes;
                    break;
                case (AppointmentHandler.AjustmentType.Hour):
                    AdType = Properties.Resources.Hours;
                    break;
                case (AppointmentHandler.AjustmentType.Day):
                    AdType = Properties.Resources.Day;
                    break;
                case (AppointmentHandler.AjustmentType.Month):
                    AdType = Properties.Resources.Month;
                    break;
                case (AppointmentHandler.AjustmentType.Year):
                    AdType = Properties.Resources.Year;
                    break;
            }
            
            // The same defaults as Execute are used, so the summary reflects what the command
            // would do.
            int Value;
            if (AjustType == (int)AppointmentHandler.AjustmentType.Minute)
                Value = GetPropertyValue(properties, AdjustmentValue, 5);
            else
                Value = GetPropertyValue(properties, AdjustmentValue, 1);
            // For example, a stored Day with no amount gives the Day resource followed by " 1".
            return AdType + " " + Value.ToString();
        }
    }

}
