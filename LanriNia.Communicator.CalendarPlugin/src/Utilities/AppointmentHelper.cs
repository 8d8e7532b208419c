/*
 * Shifts an appointment time by a signed number of minutes, hours, days, months or years, and
 * builds a fixed list of half-hour time slots. AddjustAppointment works on a copy and returns a
 * new value, so the caller's DateTime is never changed. Any failure during the shift is reported
 * through ExceptionHandler, and the original time is returned instead of throwing.
 * GetFilledTimeList builds a new list on each call.
 */
using System;
using System.Collections.Generic;

using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.CalendarPlugin.Utilities
{
    static class AppointmentHelper
    {
		/// <summary>
		/// Example: 10:15:42 with Hour and 2 gives 12:15:00. With Month, AddMonths clamps to the
		/// month's last day, so 31 January plus 1 gives 28 or 29 February.
		/// </summary>
		public static DateTime AddjustAppointment(AppointmentHandler.AjustmentType adjustType
												, int adjustmentValue
												, DateTime orgAppointment)
		{
			try
			{
				DateTime temp = orgAppointment;
				// An adjustType that matches no case leaves temp as it is, but it still passes
				// through the seconds trim below.
				switch (adjustType)
				{
					case AppointmentHandler.AjustmentType.Minute:
						{
							temp = temp.AddMinutes(adjustmentValue);
						}//Minute
						break;

					case AppointmentHandler.AjustmentType.Hour:
						{
							temp = temp.AddHours(adjustmentValue);
						}//Hour
						break;

					case AppointmentHandler.AjustmentType.Day:
						{
							temp = temp.AddDays(adjustmentValue);
						}//Day
						break;

					case AppointmentHandler.AjustmentType.Month:
						{
							temp = temp.AddMonths(adjustmentValue);
						}//Month
						break;

					case AppointmentHandler.AjustmentType.Year:
						{
							temp = temp.AddYears(adjustmentValue);
						}//Year
						break;
				}//switch(adjustType)

				// Rebuilding from the parts drops seconds and milliseconds, so results always land
				// on a whole minute.
				return new DateTime(temp.Year,
									temp.Month,
									temp.Day,
									temp.Hour,
									temp.Minute,
									0);
			}
			catch (Exception ex)
			{
				ExceptionHandler.ShowException(ex);
				// This is reached when, for example, the shift goes past DateTime.MinValue or
				// MaxValue; the untrimmed original is returned, seconds included.
				return orgAppointment;
			}
		}

		public static List<DateTime> GetFilledTimeList()
		{
			// Holds 48 entries, 30 minutes apart, all on the same date. The order starts at 08:00,
			// runs to 23:30, then wraps to 00:00 through 07:30.
			List<DateTime> _TimeList = new List<DateTime>() 
 			{
				new DateTime(1001,1,1,8,0,0) ,
				new DateTime(1001,1,1,8,30,0) ,
				new DateTime(1001,1,1,9,0,0) ,
				new DateTime(1001,1,1,9,30,0) ,
				new DateTime(1001,1,1,10,0,0) ,
				new DateTime(1001,1,1,10,30,0) ,
				new DateTime(1001,1,1,11,0,0) ,
				new DateTime(1001,1,1,11,30,0) ,
				new DateTime(1001,1,1,12,0,0) ,
				new DateTime(1001,1,1,12,30,0) ,
				new DateTime(1001,1,1,13,0,0) ,
				new DateTime(1001,1,1,13,30,0) ,
				new DateTime(1001,1,1,14,0,0) ,
				new DateTime(1001,1,1,14,30,0) ,
				new DateTime(1001,1,1,15,0,0) ,
				new DateTime(1001,1,1,15,30,0) ,
				new DateTime(1001,1,1,16,0,0) ,
				new DateTime(1001,1,1,16,30,0) ,
				new DateTime(1001,1,1,17,0,0) ,
				new DateTime(1001,1,1,17,30,0) ,
				new DateTime(1001,1,1,18,0,0) ,
				new DateTime(1001,1,1,18,30,0) ,
				new DateTime(1001,1,1,19,0,0) ,
				new DateTime(1001,1,1,19,30,0) ,
				new DateTime(1001,1,1,20,0,0) ,
				new DateTime(1001,1,1,20,30,0) ,
				new DateTime(1001,1,1,21,0,0) ,
				new DateTime(1001,1,1,21,30,0) ,
				new DateTime(1001,1,1,22,0,0) ,
				new DateTime(1001,1,1,22,30,0) ,
				new DateTime(1001,1,1,23,0,0) ,
				new DateTime(1001,1,1,23,30,0) ,
				new DateTime(1001,1,1,0,0,0) ,
				new DateTime(1001,1,1,0,30,0) ,
				new DateTime(1001,1,1,1,0,0) ,
				new DateTime(1001,1,1,1,30,0) ,
				new DateTime(1001,1,1,2,0,0) ,
				new DateTime(1001,1,1,2,30,0) ,
				new DateTime(1001,1,1,3,0,0) ,
				new DateTime(1001,1,1,3,30,0) ,
				new DateTime(1001,1,1,4,0,0) ,
				new DateTime(1001,1,1,4,30,0) ,
				new DateTime(1001,1,1,5,0,0) ,
				new DateTime(1001,1,1,5,30,0) ,
				new DateTime(1001,1,1,6,0,0) ,
				new DateTime(1001,1,1,6,30,0) ,
				new DateTime(1001,1,1,7,0,0) ,
				new DateTime(1001,1,1,7,30,0) ,
			};

			return _TimeList;
		}//public static List<DateTime> GetFilledTimeList()
    }//AppointmentHelper
}//LanriNia.Communicator.CalendarPlugin.Utilities
