using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using LanriNia.Communicator.Calculator.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;


namespace LanriNia.Communicator.Calculator
{
	/// <summary>
	/// A button that shows the calculator display.
	/// </summary>
	public class CalculatorDisplayButtonType : PluginButtonTypeClass<CalculatorDocument>
	{
		private const string LinesNumberPropertyName = "Lines Number";

		#region Private Data Members

		private CalculatorDisplayButtonTypeUserControl _userControl;

		#endregion

		#region Public Methods

		public enum CalculatorDisplayMethod
		{
			OneLine,
			ThreeLines
		}

		/// <summary>
		/// Accepts the saved numeric form ("0" or "1") as well as the enum name; anything else,
		/// including an empty string, falls back to OneLine.
		/// </summary>
		private CalculatorDisplayMethod ParseDisplayMethod(string methodAsString)
		{
			if (methodAsString.Equals(((int)CalculatorDisplayMethod.OneLine).ToString()))
			{
				return CalculatorDisplayMethod.OneLine;
			}

			if (methodAsString.Equals(((int)CalculatorDisplayMethod.ThreeLines).ToString()))
			{
				return CalculatorDisplayMethod.ThreeLines;
			}

			if (methodAsString.Equals("OneLine"))
			{
				return CalculatorDisplayMethod.OneLine;
			}

			if (methodAsString.Equals("ThreeLines"))
			{
				return CalculatorDisplayMethod.ThreeLines;
			}

			return CalculatorDisplayMethod.OneLine; // If string cannot be parsed, assume one line.
		}

		/// <summary>
		/// Fixed type identity; CalculatorDocument uses it to refresh all display buttons after a
		/// key press.
		/// </summary>
		public static string ButtonTypeID
		{
			get { return "{6680594C-52F1-4514-B203-2958A2A120F4}"; }
		}

		#endregion

		#region Constructor/Destructor

		/// <summary>
		/// Create a calculator display button type.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Tested, works.")]
		public CalculatorDisplayButtonType()
			: base(ButtonTypeID, CalculatorResources.DisplayButtonName,
			CalculatorResources.DisplayButtonDescription,
			CalculatorResources.CalculatorButtonGroupName, CalculatorResources.SubMath)
		{
		}

		#endregion

		#region IPluginButtonType Members
		/// <summary>
		/// Update the specified button from properties.
		/// </summary>
		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
				// A button without a saved "Lines Number" property defaults to one line.
				CalculatorDisplayMethod display = ParseDisplayMethod(GetPropertyValue(properties, LinesNumberPropertyName, ((int)CalculatorDisplayMethod.OneLine).ToString()));
				if (display == CalculatorDisplayMethod.OneLine)
				{
					button.TextObject.Text = Document.DisplayString(CalculatorDisplayMethod.OneLine);
				}
				else
				{
					button.TextObject.Text = Document.DisplayString(CalculatorDisplayMethod.ThreeLines);
				}
			}
		}
		
		/// <summary>
		/// Called when editing starts, should return the UserControl that lets the user edit the properties for the button type.
		/// </summary>
		/// <param name="properties">The current properties.</param>
		/// <returns>The user control.</returns>
		public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
		{
			// The control is reused while editing and only rebuilt after StopEdit has cleared it.
			if (_userControl == null)
			{
				_userControl = new CalculatorDisplayButtonTypeUserControl();
			}

			CalculatorDisplayMethod display = ParseDisplayMethod(GetPropertyValue(properties, LinesNumberPropertyName, ((int)CalculatorDisplayMethod.OneLine).ToString()));
			if (display == CalculatorDisplayMethod.OneLine)
			{
				_userControl.CurrentMethod = CalculatorDisplayMethod.OneLine;
			}
			else
			{
				_userControl.CurrentMethod = CalculatorDisplayMethod.ThreeLines;
			}

			
			return _userControl;
		}

		/// <summary>
		/// Called when editing is stoped, should return all the properties the button type want to save.
		/// </summary>
		/// <returns>The properties.</returns>
		public override List<IProperty> StopEdit()
		{
			List<IProperty> properties = new List<IProperty>();

			if (_userControl != null)
			{
			    // Saved as the enum's integer text, which is the first form ParseDisplayMethod
			    // checks.
			    properties.Add(new PropertyClass(LinesNumberPropertyName, ((int)_userControl.DisplayTypeChoosed()).ToString()));
            }

			// Cleared so the next edit session starts with a new control.
			_userControl = null;
			return properties;
		}

		/// <summary>
		/// Update the button to show how it looks in the Setup View from properties.
		/// </summary>
		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
				// The setup view always shows a fixed label instead of the live calculator result.
				button.LockNormalText = true;
				button.FixedSetupViewText = CalculatorResources.CalcDisplay;
			}
		}

		#endregion
       
	}
}
