/*
 * Moves the calendar document back one year by calling Document.PreviousYear. It has no dialog and
 * ignores its property list.
 */
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    class PreviousYearCommad : PluginCommandClass<CalendarDocument>
    {
        private static string CommandID
        {
            get { return "{D7B53BB8-B621-42e6-AD4F-5730A4D1433A}"; }
        }

        public PreviousYearCommad()
            : base (CommandID, Resources.PreviousYearCommandName, Resources.PreviousYearCommandInfo, Resources.PluginName, Resources.Year)
        {
        }

        /// <summary>
        /// Every run makes the same call, whatever properties are passed in.
        /// </summary>
        public override void  Execute(List<IProperty> properties)
        {
            Document.PreviousYear();
        }
    }
}
