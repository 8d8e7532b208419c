/*
 * Stores, describes and applies a shift of the end of the appointment being created. ShowDialog
 * opens an editor and writes the chosen unit and amount back as two properties. Execute reads
 * those properties and passes them to AppointmentHandler.AddjustAppointmentEnd. GetDetails builds
 * a short text from the same pair. All three read the properties with one rule: the amount's
 * default depends on the unit, 5 for Minute and 1 for every other unit, so an empty list means "5
 * minutes".
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.CalendarPlugin.Dialogs;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class NewAppointmentAdjustEndTimeCommand : PluginCommandClass<CalendarDocument>
    {
        public NewAppointmentAdjustEndTimeCommand()
            : base(CommandId, Properties.Resources.AdjustEndTimeValueCommandName, Properties.Resources.AdjustEndTimeValueCommandInfo, Properties.Resources.PluginName, Properties.Resources.NewAppointment)
        {
            HasDialog = true;
        }

        /// <summary>
        /// Fixed identifier under which this command is registered. It must stay unchanged once
        /// saved properties refer to it.
        /// </summary>
        public static string CommandId
        {
            get { return "{081B9D63-ED53-46b6-BC90-8ED26D852B69}"; }
        }

        /// <summary>
        /// Property key holding the adjustment unit. It is stored as the integer value of
        /// AppointmentHandler.AjustmentType.
        /// </summary>
        private const string AdjustmentType = "AdjustmentType";
        private const string AdjustmentValue = "AdjustmentValue";

        public override void Execute(List<IProperty> properties)
        {
            // With no stored unit, Minute is used.
            int Type = GetPropertyValue(properties, AdjustmentType, (int)AppointmentHandler.AjustmentType.Minute);
            int Value;
            // The default amount depends on the unit that was just read. For example, with no
            // stored properties the unit is Minute and the amount is 5, while a stored Day with no
            // amount gives 1.
            if(Type == (int)AppointmentHandler.AjustmentType.Minute)
                Value = GetPropertyValue(properties, AdjustmentValue, 5);
            else
                Value = GetPropertyValue(properties, AdjustmentValue, 1);

            // The integer is cast back to the enum without a range check, so an out-of-range
            // stored value reaches the handler unchanged.
            Document.AppointmentHandler.AddjustAppointmentEnd((AppointmentHandler.AjustmentType)Type, Value);
       }

        public override bool ShowDialog(List<IProperty> properties)
        {
            // The dialog is loaded from the stored properties so the user edits the current
            // setting.
            var dialog = new NewAppointmentAdjustStartTimeCommandDialog();
            dialog.DialogText = Name;
            // A failure while reading the properties is reported through ExceptionHandler, and the
            // dialog still opens with whatever values it already holds.
            try
            {
                dialog.AdjustType = (AppointmentHandler.AjustmentType)GetPropertyValue(properties, AdjustmentType, (int)AppointmentHandler.AjustmentType.Minute);
                if (dialog.AdjustType == AppointmentHandler.AjustmentType.Minute)
                    dialog.Value = GetPropertyValue(properties, AdjustmentValue, 5);
                else
                    dialog.Value = GetPropertyValue(properties, AdjustmentValue, 1);

            }
            catch (System.Exception err)
            {
                ExceptionHandler.ShowException(err);
            }

            // Cancelling returns false and leaves the caller's list untouched.
            if (dialog.ShowDialog() != DialogResult.OK)
                return false;

            // The list is replaced rather than merged, so it ends up holding exactly these two
            // entries. For example, Hour with 2 stores the enum's integer as text and "2".
            properties.Clear();
            properties.Add(new PropertyClass(AdjustmentType, ((int)dialog.AdjustType).ToString()));
            properties.Add(new PropertyClass(AdjustmentValue, dialog.Value.ToString()));

            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            int AjustType = GetPropertyValue(properties, AdjustmentType, (int)AppointmentHandler.AjustmentType.Minute);
            string AdType = string.Empty;
            // Any unit outside the five cases leaves the label empty, so the result starts with a
            // space.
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

            // The same unit-dependent defaults as Execute are used, so the text matches what would
            // run.
            int Value;
            if (AjustType == (int)AppointmentHandler.AjustmentType.Minute)
                Value = GetPropertyValue(properties, AdjustmentValue, 5);
            else
                Value = GetPropertyValue(properties, AdjustmentValue, 1);
            // With no properties this returns the Minutes resource followed by " 5".
            return AdType + " " + Value.ToString();
        }
    }

}
