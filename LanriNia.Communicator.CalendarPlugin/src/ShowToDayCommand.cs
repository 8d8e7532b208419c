/*
 * Command that sets the calendar's selected day to DateTime.Today, the current local date at
 * midnight, ignoring the properties passed to Execute; it is filed under the plugin's General
 * group.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CalendarPlugin
{
    internal class ShowToDayCommand : PluginCommandClass<CalendarDocument>
    {
        public static string CommandID
        {
            get { return "{D5735265-B5FB-4595-8E34-BDCFFFDAAEB8}"; }
        }

        public ShowToDayCommand() : base (
            CommandID, 
            Resources.ShowToDayCommandName, 
            Resources.ShowToDayCommandInfo, 
            Resources.PluginName,
            Resources.General)
        {            
        }

        public override void Execute(List<IProperty> properties)
        {
            Document.SetSelectedDay(DateTime.Today);
        }
    }
}
