/*
 * Builds the calendar plugin by registering its commands, button types and plugin properties, then
 * wires every entry in those collections to one shared CalendarDocument and back to this plugin.
 * The host then drives it through the overrides. SetDisplayDocument hands the display document to
 * the document and its week handler, and UserLoggedIn points the settings store at a per-user
 * Calendar folder under AppData before initialising the document. Notify clears the document's
 * colour-init flags on page, language and display events. UserSettings offers the appointment and
 * config files for export, and ShowConfigureDialog reloads holidays and redraws after the settings
 * dialog closes.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.CalendarPlugin.Dialogs;
using LanriNia.Communicator.CalendarPlugin.Properties;
using System.IO;
using System.Windows.Forms;
using LanriNia.Communicator.CalendarPlugin.PluginProperties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.CalendarPlugin
{
	public class CalendarPlugin : PluginClass
	{
		/// <summary>
		/// The one document instance shared by every command, button type and property registered
		/// below; changing state here is seen by all of them.
		/// </summary>
		private CalendarDocument _document;
		
		public CalendarPlugin()
		{
			ID = "{B19DEC0D-8377-4712-87DB-61A35C78B0E5}";
			Name = Resources.PluginName;
			Description = Resources.PluginInfo;
			ConfigureText = Resources.CalendarSettings;
			ShowConfigure = true;

			//Dokument...
			_document = new CalendarDocument();
			
			// Each command is created without a plugin or document; both are filled in by the loop
			// that follows, so _document must already exist when that loop runs.
			Commands.Add(new NextMonthCommand());
			Commands.Add(new PreviousMonthCommand());
			Commands.Add(new NextYearCommand());
			Commands.Add(new PreviousYearCommad());
			Commands.Add(new SelectDayCommand());
			Commands.Add(new SelectNextDayCommand());
			Commands.Add(new SelectPreviousDayCommand());
			Commands.Add(new SelectWeekCommand());            
			Commands.Add(new SelectNextWeekCommand());
			Commands.Add(new SelectPreviousWeekCommand());			
			Commands.Add(new ShowToDayCommand());
			Commands.Add(new SelectAppointmentCommand());
			Commands.Add(new AppointmentListScrollCommand());			
			Commands.Add(new ShowAllAppointmentsCommand());
			Commands.Add(new ShowAppointmentsSelectedDayCommand());			
			Commands.Add(new NewAppointmentCommand());
			Commands.Add(new NewAppointmentSetStartDateCommand());
			Commands.Add(new NewAppointmentSetEndDateCommand());
			Commands.Add(new NewAppointmentSetStartTimeCommand());
			Commands.Add(new NewAppointmentSetEndTimeCommand());
			Commands.Add(new NewAppointmentSetDescriptionCommand());
			Commands.Add(new SaveNewAppointmentCommand());
			Commands.Add(new NewAppoitmentSetSelectedStartDateCommand());
			Commands.Add(new NewAppoitmentSetSelectedEndDateCommand());
			Commands.Add(new NewAppointmentDescriptionInMessageWindowCommand());
			Commands.Add(new ScrollTimeListCommand());            
			Commands.Add(new NewAppointmentAdjustStartTimeCommand());
			Commands.Add(new NewAppointmentAdjustEndTimeCommand());            
			Commands.Add(new NewAppointmentTogleReminderCommand());
			Commands.Add(new EditAppointmentCommand());
			Commands.Add(new DeleteAppointmentCommand());
			Commands.Add(new ScrollDescriptionCommand());
			Commands.Add(new SaySelectedAppointmentCommand());
			Commands.Add(new SaySelectedAppointmentAdvanced());   
			Commands.Add(new CalendarSettingsCommand());

			//Set Document...
			foreach (PluginCommandClass<CalendarDocument> command in Commands)
			{
				// The foreach casts each entry, so anything in Commands that is not a
				// PluginCommandClass<CalendarDocument> makes this loop throw InvalidCastException.
				command.Plugin = this;
				command.Document = _document;
			}
			
			ButtonTypes.Add(new YearButton());
			ButtonTypes.Add(new MonthButton());						
			ButtonTypes.Add(new DateInMonthButton());
			ButtonTypes.Add(new TodaysDateButton());
			ButtonTypes.Add(new WeekInMonthButton());
			ButtonTypes.Add(new DayNameButton());			
			ButtonTypes.Add(new SelectedWeekButton());
			ButtonTypes.Add(new DateInWeekButton());
			ButtonTypes.Add(new SelectedDayButtonType());
			ButtonTypes.Add(new DigitalClockButtonType());			
			ButtonTypes.Add(new AppointmentStartTimeButton());
			ButtonTypes.Add(new AppointmentEndTimeButton());
			ButtonTypes.Add(new AppointmentDescriptionButton());
			ButtonTypes.Add(new AppointmentPassedButtonType());
			ButtonTypes.Add(new AppointmentScrollStatusButton());
			ButtonTypes.Add(new AppointmentHasReminderButton());
			ButtonTypes.Add(new NewAppointmentStartDateButton());
			ButtonTypes.Add(new NewAppointmentEndDateButton());
			ButtonTypes.Add(new TimeSelectButton());
			ButtonTypes.Add(new NewAppointmentStartTimeButton());
			ButtonTypes.Add(new NewAppointmentEndTimeButton());
			ButtonTypes.Add(new NewAppointmentDescriptionButton());
			ButtonTypes.Add(new NewAppointmentHasReminderButton());
			ButtonTypes.Add(new SelectedAppointmentDescriptionButton());
			ButtonTypes.Add(new MonthAndYearButton());            
			ButtonTypes.Add(new MonthPictureButton());
            ButtonTypes.Add(new AppointmentListBackgoundItemButton());
            
            
			//Set Document...
			foreach (PluginButtonTypeClass<CalendarDocument> buttonType in ButtonTypes)
			{
				// Same cast rule as the command loop: every entry in ButtonTypes must be a
				// PluginButtonTypeClass<CalendarDocument>.
				buttonType.Plugin = this;
				buttonType.Document = _document;
			}
			
			PluginProperties.Add(new SelectedDayBGColor());
			PluginProperties.Add(new SelectedDayBorderColor());
			PluginProperties.Add(new HolidayBGColor());
			PluginProperties.Add(new HolidayBorderColor());
			PluginProperties.Add(new AppointmentBorderColor());
			PluginProperties.Add(new AppointmentBGColor());

			// Twelve picture properties, one per month from January to December.
			PluginProperties.Add(new JanuaryPicture());
			PluginProperties.Add(new FebruaryPicture());
			PluginProperties.Add(new MarchPicture());
			PluginProperties.Add(new AprilPicture());
			PluginProperties.Add(new MayPicture());
			PluginProperties.Add(new JunePicture());
			PluginProperties.Add(new JulyPicture());
			PluginProperties.Add(new AugustPicture());
			PluginProperties.Add(new SeptemberPicture());
			PluginProperties.Add(new OctoberPicture());
			PluginProperties.Add(new NovemberPicture());
			PluginProperties.Add(new DecemberPicture());            
            
			//Set Document...
			foreach (PluginPropertyClass<CalendarDocument> propertyType in PluginProperties)
			{
				// Same cast rule again: every entry in PluginProperties must be a
				// PluginPropertyClass<CalendarDocument>.
				propertyType.Plugin = this;
				propertyType.Document = _document;
			}
		}
        
		public override List<PluginUserSetting> UserSettings()
		{			
			// GetSettingsPath reads the active user through DisplayDocument, so without a display
			// document nothing can be located and null is returned.
			if(DisplayDocument != null)
			{
				List<PluginUserSetting> list = new List<PluginUserSetting>();
                PluginUserSetting setting = new PluginUserSetting(Resources.CalendarSettingsName,                   
					Resources.CalendarSettingsDescription, (int) ExportSettingsType.DataFiles);
                
				// Only files that exist are added; if neither is present the count stays 0 and the
				// method returns null rather than an empty list.
				if(File.Exists(GetSettingsPath() + "Appointments.xml"))
				{
					setting.AddUserSettingsPath(GetSettingsPath() + "Appointments.xml", false, false);
				}
				if(File.Exists(GetSettingsPath() + "user.config"))
				{
					setting.AddUserSettingsPath(GetSettingsPath() + "user.config", false, false);
				}
                                
				if(setting.GetUserSettingsCount() > 0)
				{
                    list.Add(setting);
                    
					return list;
				}
				return null;
			}
			return null;            
		}

		private string GetSettingsPath()
		{
			// The result ends in a backslash so callers can append a file name directly, for
			// example <AppData>\Calendar\ plus Appointments.xml.
			return DisplayDocument.Application.ActiveUser.GetDefaultFolder(UserFolder.AppData) + "\\Calendar\\";
		}

		public override void ShowConfigureDialog()
		{
			// Whatever the dialog result, holidays are rebuilt and both the document and the host
			// window are refreshed afterwards, so changed settings appear at once.
			CalendarSettingsDialog dialog = new CalendarSettingsDialog(_document);
			dialog.ShowDialog();

			_document.InitHolidays();
			_document.Refresh();
			_document.DisplayDocument.Application.Tools.Window.Refresh();
		}
       
		public override void SetDisplayDocument(DisplayDocument displayDocument)
		{
			base.SetDisplayDocument(displayDocument);
			_document.DisplayDocument = displayDocument;
			_document.WeekHandler.DisplayDocument = displayDocument;

			// On detach the appointment handler's button handler is cleared as well; attaching a
			// display again does not restore it here.
			if(displayDocument == null)
			{
				_document.AppointmentHandler._buttonHandler = null;
			}
		}

		public override void Notify(int notifyID, string extraInformation)
		{
			// A new page clears the three colour-init flags and resets the appointment list scroll
			// to the top (level 0).
			if(notifyID == (int) NotificationEvent.NewPageShow)
			{
				_document.SelectedColorInit = false;
				_document.HolidayColorInit = false;
				_document.AppointmentColorInit = false;
				_document.AppointmentHandler.AppointmentListScrollLevel = 0;
			}
			else if(notifyID == (int) NotificationEvent.LanguageChange)
			{
				// A language change clears the same flags but keeps the current scroll level.
				_document.SelectedColorInit = false;
				_document.HolidayColorInit = false;
				_document.AppointmentColorInit = false;
			}
			else if(notifyID == (int) NotificationEvent.DisplayOn)
			{
				_document.SelectedColorInit = false;
				_document.HolidayColorInit = false;
				_document.AppointmentColorInit = false;

				// Display-on also reloads the appointment list for the selected day after clearing
				// the flags.
				_document.AppointmentHandler.ShowAllAppointmentsSelectedDay();
			}
		}

		public override void PrepareSwitchUser()
		{			
		}
       
		public override void UserLoggedIn(string name)
		{
			// Order matters: the per-user settings folder is set up first and only then is the
			// document initialised.
			SetUserSettingsDirectory();

			_document.Init();
		}
       
		private void SetUserSettingsDirectory()
		{
			string path = GetSettingsPath();
			if (Directory.Exists(path))
			{
				Settings.Default.SetDirectory(path);
			}
			else
			{
				// If creating the folder fails, the error is only shown; execution continues and
				// the path is still handed to Settings.
				try
				{
					Directory.CreateDirectory(path);
				}
				catch (Exception ex)
				{					
					ExceptionHandler.ShowException(ex);
				}
				Settings.Default.SetDirectory(path);
			}
            
			// Reached from both branches, so Path always ends up equal to the folder given to
			// SetDirectory.
			Settings.Default.Path = path;
		}

		public override bool ShowPropertySettingsDialog(ref List<PluginPropertyValue> _propertiesPage, ref List<PluginPropertyValue> _propertiesDisplay, 
			ref List<PluginPropertyValue> propertiesAllPages)
		{
			// The three lists go to the dialog by reference, so its constructor may replace the
			// caller's lists, not just their contents.
			CalendarPluginPropertiesDialog calendarPluginProperies = new 
				CalendarPluginPropertiesDialog(DisplayDocument, this, ref _propertiesPage, ref _propertiesDisplay, ref propertiesAllPages);
			
			// True only when the dialog closes with OK; Cancel or any other result gives false.
			if (calendarPluginProperies.ShowDialog() == DialogResult.OK)
			{
				return true;
			}
			
			return false;
		}

		public override string PluginPropertiesText
		{
			get
			{
				return Resources.PluginPropertiesText;
			}
		}
	}
}
