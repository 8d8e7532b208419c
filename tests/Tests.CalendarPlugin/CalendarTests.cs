using System;
using System.IO;
using LanriNia.Communicator.PluginHandler;
using VSCommunicatorLib;
using Xunit;

namespace Tests.CalendarPlugin
{
    public class CalendarTests
    {
        private const string MonthAndYearButtonId = "{625E2F8C-5AA9-4f89-8E0B-CDC05703E4F6}";
        private const string AppointmentDescriptionButtonId = "{F42758F4-2863-48d1-BFB6-1CA8FF14EB00}";
        private const string NextMonthCommandId = "{2E75B86D-0F45-4a63-BC2C-77A9E786DF36}";
        private const string NewAppointmentCommandId = "{D4D92951-173A-4f8f-821B-E14341DE1DB9}";
        private const string SetDescriptionCommandId = "{935523D5-F316-426f-A7D6-D2A9EB6E1FB7}";
        private const string SaveAppointmentCommandId = "{AD73F638-11F1-43cc-9DB2-CC36CD53576C}";
        private const string SelectedDayButtonId = "{EA43A73F-2FCF-42fb-9A77-0C002C7BD534}";
        private const string DateInWeekButtonId = "{0E6A4A08-D7A1-4c93-B752-7BC0DDB4F567}";
        private const string NextDayCommandId = "{61B23680-E241-42ca-BA7E-E3FCD20FBCCD}";

        private readonly DisplayDocument _document = new DisplayDocument();
        private readonly ScriptDialog _dialog = new ScriptDialog();

        /// <summary>The host's part: a page, the ScriptDialog with the plug-ins in bin/, a user logged in; buttons redrawn when a plug-in asks.</summary>
        public CalendarTests()
        {
            string folder = Path.Combine(Path.GetTempPath(), "Tests.CalendarPlugin", Guid.NewGuid().ToString());
            _document.Display.Pages.Add("Page 1");
            // A user with the ordinary folders, as every plug-in in bin/ reads its own at login.
            foreach (UserFolder userFolder in Enum.GetValues(typeof(UserFolder)))
            {
                _document.Application.ActiveUser.SetFolder(userFolder, Path.Combine(folder, userFolder.ToString()));
            }
            _document.Application.ActiveUser.SetFolder(UserFolder.AppData, folder);
            _document.Application.ActiveUser.UserInformation.Name = "User";
            // The program folder (bin/, with its Holidays) and the program's language, as the host sets them.
            _document.Application.ApplicationPaths.ProgramPath = Path.GetDirectoryName(typeof(ScriptDialog).Assembly.Location);
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            _dialog.Initialize(folder, folder);
            _dialog.SetSettingsFolder(folder);
            _dialog.SetDisplayDocument(_document);
            _dialog.UserLoggedIn("User", _document);
            _document.Application.Tools.ButtonTypeHandler.UpdateRequested += typeId =>
            {
                DisplayObjectCollection objects = _document.Display.ActivePage.DisplayObjects;
                for (int i = 0; i < objects.Count(); i++)
                {
                    var button = objects.GetAt(i) as DisplayButton;
                    if (button != null && button.ButtonType.ButtonTypeID == typeId) Draw(button);
                }
            };
        }

        private DisplayButton AddButton(string buttonTypeId)
        {
            var button = new DisplayButton { ID = 100 + _document.Display.ActivePage.DisplayObjects.Count() };
            button.ButtonType.ButtonTypeID = buttonTypeId;
            _document.Display.ActivePage.DisplayObjects.Add(button);
            Draw(button);
            return button;
        }

        private void Draw(DisplayButton button)
        {
            _dialog.ClearParameters();
            _dialog.UpdateButtonType(button.ButtonType.ButtonTypeID, button.ID);
        }

        private void Run(params string[] commandIds)
        {
            _dialog.ClearExecuteScript();
            foreach (string commandId in commandIds)
            {
                _dialog.AddCommand(commandId);
            }
            _dialog.ExcecuteScript();
        }

        [Fact]
        public void NextMonthIsShownAndASavedAppointmentIsListedOnItsDay()
        {
            DateTime month = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            DisplayButton monthButton = AddButton(MonthAndYearButtonId);
            DisplayButton appointmentButton = AddButton(AppointmentDescriptionButtonId);
            Assert.Equal(month.ToString("y"), monthButton.TextObject.Text);

            Run(NextMonthCommandId);
            Assert.Equal(month.AddMonths(1).ToString("y"), monthButton.TextObject.Text);

            _document.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Text = "Dentist";
            Run(NewAppointmentCommandId, SetDescriptionCommandId, SaveAppointmentCommandId);
            Draw(appointmentButton); // as the host does when the save command goes back to the page
            Assert.Equal("Dentist", appointmentButton.TextObject.Text);
        }

        [Fact]
        public void TheFirstOfJanuaryIsShownAsNewYearFromTheProgramsHolidayList()
        {
            DisplayButton dayButton = AddButton(SelectedDayButtonId);
            // Next month, its first day selected, until January.
            for (int month = DateTime.Today.Month; month <= 12; month++)
            {
                _dialog.ClearExecuteScript();
                _dialog.AddCommand(NextMonthCommandId);
                _dialog.AddCommandProperty("SelectFirstDayProperty", "True");
                _dialog.ExcecuteScript();
            }
            Draw(dayButton);
            Assert.EndsWith(", 1/1/" + (DateTime.Today.Year + 1) + Environment.NewLine + "New Year", dayButton.TextObject.Text);
        }

        [Fact]
        public void TheWeekOfTheLastDayOfTheYearShowsTheDaysAroundThatDay()
        {
            DisplayButton weekDayButton = AddButton(DateInWeekButtonId);
            // Next month, its first day selected, until December of next year; then on to its last day.
            for (int month = DateTime.Today.Month; month < 24; month++)
            {
                _dialog.ClearExecuteScript();
                _dialog.AddCommand(NextMonthCommandId);
                _dialog.AddCommandProperty("SelectFirstDayProperty", "True");
                _dialog.ExcecuteScript();
            }
            for (int day = 1; day < 31; day++)
            {
                Run(NextDayCommandId);
            }
            Draw(weekDayButton);
            DateTime lastDay = new DateTime(DateTime.Today.Year + 1, 12, 31);
            Assert.Equal(lastDay.AddDays(-(int)lastDay.DayOfWeek).Day.ToString(), weekDayButton.TextObject.Text);
        }
    }
}
