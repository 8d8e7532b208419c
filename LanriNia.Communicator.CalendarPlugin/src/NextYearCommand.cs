/*
 * Moves the calendar document to the next year by calling Document.NextYear. It takes no
 * properties and has no dialog.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    class NextYearCommand : PluginCommandClass<CalendarDocument>
    {
        private static string CommandID
        {
            get { return "{0CD15FE4-EB36-4118-A5A2-B7A3735068B5}"; }
        }

        public NextYearCommand()
            : base (CommandID, Resources.NextYearCommadName, Resources.NextYearCommadInfo, Resources.PluginName, Resources.Year)
        {
        }

        /// <summary>
        /// The properties list is not read; every run makes the same call.
        /// </summary>
        public override void  Execute(List<IProperty> properties)
        {
            Document.NextYear();
        }


    }
}
