/*
 * Sets the document's selected day from a pressed day button in the month or the week view. A
 * month button's list index is turned into a date by the document's GetDayMonth. A week button's
 * index is turned into a date by the week handler. Either date is then passed to SetSelectedDay.
 */
using System;
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.CalendarPlugin.Properties;

using VSCommunicatorLib;

namespace LanriNia.Communicator.CalendarPlugin
{
	/// <summary>
	/// Selects a day in the calendar
	/// </summary>
	internal class SelectDayCommand : PluginCommandClass<CalendarDocument>
	{
		public static string CommandID
		{
			get { return "{D0699E74-AA2B-4fb4-BAE1-5821F23C8BDD}"; }
		}

		/// <summary>
		/// Initializes a new instance of the SelectDayCommand class.
		/// </summary>
		public SelectDayCommand()
			: base(CommandID, Resources.SelectDayCommandName, Resources.SelectDayCommandInfo, Resources.PluginName, Resources.Day)
		{
            ConnectedButtonTypeIDs = new List<string>();
			ConnectedButtonTypeIDs.Add(DateInWeekButton.ButtonTypeID);
			ConnectedButtonTypeIDs.Add(DateInMonthButton.ButtonTypeID);
            ButtonOnlyCommand = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			// The execution count is raised on every call, before any check of the pressed button.
			ExecuteCount++;
			DisplayButton button = Document.DisplayDocument.PressedButton;
			if(button != null)
			{
				if(button.ButtonType.ButtonTypeID.Equals(DateInMonthButton.ButtonTypeID))
				{
					DateTime date = Document.GetDayMonth(button.ButtonType.ListIndex);
					// When GetDayMonth returns exactly 1 January 1000, the selection is left
					// unchanged.
					if(!date.Equals(new DateTime(1000, 1, 1)))
					{
						Document.SetSelectedDay(date);                            
					}
				}
				else if(button.ButtonType.ButtonTypeID.Equals(DateInWeekButton.ButtonTypeID))
				{
					// Only list indexes 0 to 6, the seven days of a week, are mapped. Higher
					// indexes are ignored.
					if(button.ButtonType.ListIndex < 7)
					{
						DateTime date = Document.WeekHandler.GetWeekDay(button.ButtonType.ListIndex);
						Document.SetSelectedDay(date);
					}
				}
			}
		}
    }
}
