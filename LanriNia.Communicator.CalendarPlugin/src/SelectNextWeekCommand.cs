/*
 * Command whose Execute calls SelectNextWeek on the document's week handler, ignoring its
 * properties; it sits in the plugin's Week group.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class SelectNextWeekCommand : PluginCommandClass<CalendarDocument>
    {
        /// <summary>
        /// Identifier passed to the base constructor for this command.
        /// </summary>
        public static string CommandID
        {
            get { return "{7E0D668F-1E3E-4123-8153-F719B99B8DEB}"; }
        }

        public SelectNextWeekCommand() : base(
            CommandID, 
            Resources.SelectNextWeekCommandName, 
            Resources.SelectNextWeekCommandInfo, 
            Resources.PluginName,
            Resources.Week)
        {            
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.WeekHandler.SelectNextWeek();
        }
    }
}
