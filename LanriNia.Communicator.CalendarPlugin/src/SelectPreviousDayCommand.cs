/*
 * Command whose Execute calls the calendar document's PreviousDay and ignores the properties it is
 * given; it is filed under the plugin's Day group.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class SelectPreviousDayCommand : PluginCommandClass<CalendarDocument>
    {
        /// <summary>
        /// Identifier passed to the base constructor for this command.
        /// </summary>
        public static string CommandID
        {
            get { return "{57D97023-97D2-4930-9A81-05875E21F8B2}"; }
        }

        public SelectPreviousDayCommand() : base(
            CommandID, 
            Resources.PreviousDayCommadName, 
            Resources.PreviousDayCommadInfo, 
            Resources.PluginName,
            Resources.Day)
        {            
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.PreviousDay();
        }
    }
}
