/*
 * Forwards a calculator button press, chosen in a dialog and kept as one "Button" property, to the
 * shared CalculatorDocument. ShowDialog writes that property, Execute reads it and passes the
 * button name to Document.ButtonPress, and GetDetails turns the stored name into a readable label
 * through a resource lookup. Document must be set before Execute runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Calculator.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.Calculator
{
	internal class ButtonPressedCommand : PluginCommandClass<CalculatorDocument>
	{
		/// <summary>
		/// The single property key used by Execute, ShowDialog and GetDetails for the stored button
		/// name.
		/// </summary>
		private const string PropertyName = "Button";

		public static string ButtonTypeID
		{
			get { return "{1F5EC3B3-D30A-492d-A863-27726D3D860F}"; }
		}

		#region Constructor/Destructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public ButtonPressedCommand()
			: base(ButtonTypeID, CalculatorResources.ButtonPressedCommand,
				CalculatorResources.ButtonPressedCommandDescription,
				CalculatorResources.CalculatorCommandGroupName, CalculatorResources.SubMath)
		{
			HasDialog = true;
			ButtonOnlyCommand = true;
		}

		#endregion

		#region PluginCommandClass<CalculatorDocument> Members

		/// <summary>
		/// Executes this plugin command and does the appropriate actions.
		/// </summary>
		public override void Execute(List<IProperty> properties)
		{
			base.ExecuteCount++;

			// A missing property makes the fallback text act as the button name; DoAction matches
			// no branch for it, so the only effect is the display refresh.
			string buttonPressed = GetPropertyValue(properties, PropertyName,
				"No 'Button' added, internal plugin error");

			// Wake up the document so that it can react accordingly!
			Document.ButtonPress(buttonPressed);
		}

		#endregion

		#region IPluginCommand Members

		public override bool ShowDialog(List<IProperty> properties)
		{
			ButtonPressedCommandDlg dlg = new ButtonPressedCommandDlg(GetPropertyValue(properties, PropertyName, ""));

			dlg.DialogText = Name;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// The list is cleared before the empty-selection check, so an OK with nothing
				// chosen leaves no properties and returns false.
				properties.Clear();
				if (dlg.CurrentSelection.Equals(""))
				{
					return false;
				}
				properties.Add(new PropertyClass(PropertyName, dlg.CurrentSelection));
				return true;
			}
			return false;
		}

		/// <summary>
		/// Get a readable string for details of this command.
		/// </summary>
		public override string GetDetails(List<IProperty> properties)
		{
			string detailsString = "";

			try
			{
				detailsString = GetPropertyValue(properties, PropertyName,
					"No 'Button' added, internal plugin error");

				// The stored name, such as "bAdd", is the resource key for its label; if anything
				// throws, the exception is shown and detailsString is returned as it stood at that
				// point.
				string showString = CalculatorResources.ResourceManager.GetString(detailsString);

				detailsString = CalculatorResources.Button + " " + showString;
			}
			catch (Exception exception)
			{
				// Show the user what's happened.
				ExceptionHandler.ShowException(exception);
			}

			return detailsString;
		}

		#endregion
	}
}
