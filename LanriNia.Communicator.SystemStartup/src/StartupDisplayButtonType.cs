/*
 * Button type whose buttons are shown only while the active user's startup setting matches the
 * choice stored on the button. UpdateButton reads that choice from the StartupDisplay property and
 * compares it with the host setting. StartEdit and StopEdit move the choice into and out of a
 * StartupDisplayUserControl while the button is being set up. The property is the enum's integer
 * as text, the same form SetStartupDisplayCommand writes.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SystemStartup.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemStartup
{
	class StartupDisplayButtonType : PluginButtonTypeClass<SystemStartupDocument>
	{
		StartupDisplayUserControl _userControl = null;
		const string StartupDisplayProperty = "StartupDisplay";

		#region Public Methods

		public StartupDisplayButtonType()
			: base(ButtonTypeID, Resources.StartupDisplayButtonTypeName, Resources.StartupDisplayButtonTypeDescription, Resources.SubSystem, Resources.SystemStartupName)
		{
		}

		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			DisplayDocument host = Document.DisplayDocument;

			DisplayButton theButton = host.Display.GetButtonFromID(buttonID);
			if (theButton != null)
			{
				bool visible = false;
				SystemStartupDocument.StartupDisplay startupDisplay = GetStartupDisplay(properties);
				// For example, a stored "1" reads as UserHome, so the button is visible only when
				// the setting is UserHomePage; NoDisplay and unknown values compare against None.
				switch (startupDisplay)
				{
					case SystemStartupDocument.StartupDisplay.Welcome:
						visible = host.Application.ActiveUser.UserOptions.GeneralOptions.StartupDisplay == StartupDisplay.WelcomePage;
						break;
					case SystemStartupDocument.StartupDisplay.UserHome:
						visible = host.Application.ActiveUser.UserOptions.GeneralOptions.StartupDisplay == StartupDisplay.UserHomePage;
						break;
					default:
						visible = host.Application.ActiveUser.UserOptions.GeneralOptions.StartupDisplay == StartupDisplay.None;
						break;
				}
				theButton.Visible = visible;
			}
		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton theButton = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (theButton != null)
			{
				theButton.LockNormalText = true;
			}
		}

		private SystemStartupDocument.StartupDisplay GetStartupDisplay(List<IProperty> properties)
		{
			// Welcome is the result when the text does not parse as an invariant-culture integer;
			// an integer outside the enum is cast unchanged and lands in UpdateButton's default
			// branch.
			SystemStartupDocument.StartupDisplay retValue = SystemStartupDocument.StartupDisplay.Welcome;
			int value;
			string strValue = GetPropertyValue(properties, StartupDisplayProperty);
			if (int.TryParse(strValue, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out	value))
			{
				retValue = (SystemStartupDocument.StartupDisplay)value;
			}
			return retValue;
		}

		public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
		{
			// The control is built once and reused until StopEdit drops it.
			if (null == _userControl)
			{
				_userControl = new StartupDisplayUserControl();
			}
			_userControl.StartupDisplay = GetStartupDisplay(properties);
			return _userControl;
		}

		public override List<IProperty> StopEdit()
		{
			List<IProperty> properties = new List<IProperty>();

			if (_userControl != null)
			{
				properties.Add(new PropertyClass(StartupDisplayProperty, ((int)_userControl.StartupDisplay).ToString()));
			}

			// Cleared so the next StartEdit builds a fresh control; a StopEdit with no prior
			// StartEdit returns an empty list.
			_userControl = null;

			return properties;
		}

		#endregion
		#region Private Methods

		private static string ButtonTypeID
		{
			get
			{
				return "{FFBCF9FD-72C9-4580-9605-2BDDF77DF6AC}";
			}
		}

		#endregion
	}
}
