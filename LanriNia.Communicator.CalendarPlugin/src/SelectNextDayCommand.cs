/*
 * Command whose Execute hands straight off to the calendar document's NextDay and ignores the
 * properties it receives; it is filed under the plugin's Day group.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class SelectNextDayCommand : PluginCommandClass<CalendarDocument>
    {
        /// <summary>
        /// Identifier passed to the base constructor for this command.
        /// </summary>
        private static string CommandID
        {
            get { return "{61B23680-E241-42ca-BA7E-E3FCD20FBCCD}"; }
        }

        public SelectNextDayCommand() : base (
            CommandID, 
            Resources.NextDayCommadName, 
            Resources.NextDayCommadInfo, 
            Resources.PluginName,
            Resources.Day)
        {            
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.NextDay();
        }
    }
}
