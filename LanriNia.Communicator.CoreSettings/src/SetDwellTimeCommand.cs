/*
 * Stores a dwell-time change as two string properties, a change type and an amount in hundredths
 * of a second, and applies it to the active user's mouse options. ShowDialog fills those
 * properties from SetDwellTimeDialog, Execute uses them to set, lengthen or shorten the dwell time
 * in milliseconds, and GetDetails turns them into a short summary. GetChangeType and GetSeconds
 * are the only decoding path, so the stored format must match what ShowDialog writes.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CoreSettings
{
    /// <summary>
    /// A commant that sets the dwell time
    /// </summary>
    public class SetDwellTimeCommand: PluginCommandClass<CoreSettingsDocument>
    {
        #region Constants

        private const string CommandID = "{4538FB0C-0A8C-497b-8D05-9ED5D74ADF28}"; 
        private const string ChangeTypePropertyName = "Type";
        private const string ValuePropertyName = "Value";
        
        #endregion
        
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public SetDwellTimeCommand()
            : base(CommandID,
                Resources.SetDwellTimeCommandName,
                Resources.SetDwellTimeCommandDescription,
                Resources.MainGroup,
                Resources.SubCommunicatorManagement)
        {
            HasDialog = true;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Sets the dwell time.
        /// </summary>
        /// <param name="properties">The properties for the action.</param>
        public override void Execute(List<IProperty> properties)
        {
            ChangeSpeedType type = GetChangeType(properties);
            switch (type)
            {
                case ChangeSpeedType.Exact:
                    // Seconds become milliseconds: a stored Value of 150 gives 1.5 seconds and a
                    // dwell time of 1500. Amounts over 32767 ms make the decimal-to-short cast
                    // throw OverflowException.
                    Plugin.DisplayDocument.Application.ActiveUser.UserOptions.MouseOptions.DwellTime = (short)(GetSeconds(properties) * 1000);
                    break;
                case ChangeSpeedType.Slower:
                    // Slower adds the amount and Faster subtracts it, so it is a relative step,
                    // not a target; a type matching no case changes nothing.
                    Plugin.DisplayDocument.Application.ActiveUser.UserOptions.MouseOptions.DwellTime += (short)(GetSeconds(properties) * 1000);
                    break;
                case ChangeSpeedType.Faster:
                    Plugin.DisplayDocument.Application.ActiveUser.UserOptions.MouseOptions.DwellTime -= (short)(GetSeconds(properties) * 1000);
                    break;
            }
        }
        /// <summary>
        /// On OK the property list is replaced by the two new entries and true is returned; on
        /// cancel the list is left as it was.
        /// </summary>
        public override bool ShowDialog(List<IProperty> properties)
        {
            SetDwellTimeDialog dialog = new SetDwellTimeDialog(GetChangeType(properties), GetSeconds(properties));
            dialog.DialogText = this.Name;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                properties.Clear();
                properties.Add(new PropertyClass(ChangeTypePropertyName, ((int)dialog.ChangeType).ToString()));
                // Seconds are saved as whole hundredths, so 2.35 is written as "235"; the int cast
                // drops anything finer than 0.01.
                properties.Add(new PropertyClass(ValuePropertyName, ((int)(dialog.SecondsNum * 100)).ToString()));
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// The stored type is read as an integer, 1 when absent, and cast to ChangeSpeedType
        /// without checking it is defined.
        /// </summary>
        private ChangeSpeedType GetChangeType(List<IProperty> properties)
        {
            return (ChangeSpeedType)GetPropertyValue(properties, ChangeTypePropertyName, 1);
        }

        private decimal GetSeconds(List<IProperty> properties)
        {
            // An absent Value defaults to "100", that is 1 second; decimal.Parse throws on text
            // that is not a number.
            string value = GetPropertyValue(properties, ValuePropertyName, "100");
            decimal toPercent = decimal.Parse(value);
            return toPercent / 100;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            ChangeSpeedType type = GetChangeType(properties);
            switch (type)
            {
                case ChangeSpeedType.Exact:
                    return GetSeconds(properties) + " " + Resources.SecondShortcut;
                case ChangeSpeedType.Slower:
                    return Resources.SlowDown + " " + GetSeconds(properties) + " " + Resources.SecondShortcut;
                case ChangeSpeedType.Faster:
                    return Resources.SpeedUp + " " + GetSeconds(properties) + " " + Resources.SecondShortcut;
                default:
                    // Only a type outside the three cases reaches this text.
                    return "error";
            }
        }

        
        #endregion
    }
}
