/*
 * Command whose Execute calls SelectPreviousWeek on the document's week handler, with its
 * properties unused; it is grouped under the plugin's Week category.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class SelectPreviousWeekCommand : PluginCommandClass<CalendarDocument>
    {
        /// <summary>
        /// Identifier passed to the base constructor for this command.
        /// </summary>
        public static string CommandID
        {
            get { return "{9FB2E64B-AD09-4f09-AA50-2D1C3D81BAB3}"; }
        }

        public SelectPreviousWeekCommand() : base(
            CommandID, 
            Resources.SelectPreviousWeekCommandName, 
            Resources.SelectPreviousWeekCommandInfo, 
            Resources.PluginName,
            Resources.Week)
        {            
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.WeekHandler.SelectPreviousWeek();
        }
    }
}
