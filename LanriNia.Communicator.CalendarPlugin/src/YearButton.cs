using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.CalendarPlugin.UserControls;

namespace LanriNia.Communicator.CalendarPlugin
{
	/// <summary>
	/// Button showing the calendar document's year as plain text.
	/// </summary>
	public class YearButton
		: PluginButtonTypeClass<CalendarDocument>
	{
		#region Statics

		public static string ButtonTypeID
		{
			get
			{
				return "{1CDB7D40-A63F-4212-9DCE-C8049E7354BB}";
			}
		}

		#endregion Statics

		public YearButton()
			: base(ButtonTypeID, 
				   Resources.YearButtonName, 
				   Resources.YearButtonInfo, 
				   Resources.PluginName, 
				   Resources.Year)
		{
		}

		//This method gets called each time the button must be updated.
		//The first time is after Applications startup (when a document is active), 
		//and the last time is when window style and application is closed.
		//The method is NOT! called when NO_WND button is clicked

		//Note that button is the button object that was changed
		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			
			// No null check here, unlike the setup view; an unknown button ID throws
			// NullReferenceException.
			button.TextObject.Text = Document.Year.ToString();
		}//UpdateButton

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

			if (button != null)
			{
				// The setup view shows the fixed resource text, and LockNormalText keeps that text
				// in place of the live year.
				button.FixedSetupViewText = Resources.Year;
				button.LockNormalText = true;
			}
		}
	}//class YearButton
}//namespace LanriNia.Communicator.CalendarPlugin
