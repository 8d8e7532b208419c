/*
 * A plugin command that changes the application window's Transparency value, either to a fixed
 * level or by a step down or up. ShowDialog writes two properties from
 * SetCommunicatorTransparencyDialog: Change, which holds a ChangeType as an int, and Param, which
 * holds a percentage. Execute reads them back, and GetDetails turns them into a summary. Execute
 * scales the percentage to the 0–255 range, and the step modes clamp the result to 25..255.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using LanriNia.Communicator.Desktop.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Desktop
{
	[PluginCommandDescription]
	public class SetCommunicatorTransparencyCommand:PluginCommandClass<DesktopPlugin>
	{
		private static string CommandID
		{
			get
			{
				return "{E900756B-83BD-4351-A9A3-659138E6690C}";
			}
		}

		/// <summary>
		/// These keys are shared by ShowDialog, Execute and GetDetails, so all three must use the
		/// same names.
		/// </summary>
		private const string ChangeTypeProperty = "Change";
		private const string ParamProperty = "Param";

		/// <summary>
		/// Stored as its int value, so member order fixes the saved numbers: FixedChange 0,
		/// Decrease 1, Increase 2.
		/// </summary>
		public enum ChangeType
		{
			FixedChange,
			Decrease,
			Increase
		}

		public SetCommunicatorTransparencyCommand()
			:base(CommandID, DesktopResources.SetTransparencyCommandName, 
			      DesktopResources.SetTransparencyCommandDescription, DesktopResources.DesktopGroupName, DesktopResources.WindowsSubGroup)
		{
			HasDialog = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			// A missing Change property means FixedChange, and a missing Param means 100.
			ChangeType changeType = (ChangeType) GetPropertyValue(properties, ChangeTypeProperty, (int)ChangeType.FixedChange);
			int param = GetPropertyValue(properties, ParamProperty, 100);
			// the dialog shows 10% to 100%, but the transparency is 255 to 25 (10%). shoud not
			// allow to go below that, so this realy works.
			param = param * 255 / 100;
			switch(changeType)
			{
				case ChangeType.FixedChange:

					Document.DisplayDocument.Application.Tools.Window.Transparency = param;                    
					break;

				case ChangeType.Decrease:

					// Example: a current value of 200 with a 20% step (51) gives 149. Any result
					// of 25 or less is set to 25.
					param = Document.DisplayDocument.Application.Tools.Window.Transparency - param;
                    if (param >25)
                    {
                        Document.DisplayDocument.Application.Tools.Window.Transparency = param;
                    }
                    else
                    {
                        Document.DisplayDocument.Application.Tools.Window.Transparency = 25;
                    }
                    break;
                    
                case ChangeType.Increase:

                    // Example: a current value of 240 plus a 10% step (25) gives 265, which is
                    // capped at 255.
                    param = Document.DisplayDocument.Application.Tools.Window.Transparency + param;
                    if (param <= 255)
                    {
                        Document.DisplayDocument.Application.Tools.Window.Transparency = param;
                    }
                    else
                    {
                        Document.DisplayDocument.Application.Tools.Window.Transparency = 255;
                    }
					break;
			}			
		}

		/// <summary>
		/// The dialog is prefilled from the stored properties. An unparsable amount (0) returns
		/// false and leaves the properties unchanged.
		/// </summary>
		public override bool ShowDialog(List<IProperty> properties)
		{
			ChangeType type = (ChangeType) GetPropertyValue(properties, ChangeTypeProperty, (int)ChangeType.FixedChange);
			int amount = GetPropertyValue(properties, ParamProperty, 100);

			SetCommunicatorTransparencyDialog dlg = new SetCommunicatorTransparencyDialog(type, amount);
			dlg.DialogText = Name;
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				if(dlg.Amount == 0)
					return false;

				// Cleared first so exactly these two properties remain.
				properties.Clear();
	
				properties.Add(new PropertyClass(ChangeTypeProperty, ((int)dlg.ChoosedChangeType).ToString()));
				properties.Add(new PropertyClass(ParamProperty, dlg.Amount.ToString()));

				return true;
			}

			return false;
		}

		/// <summary>
		/// Shows the stored percentage, not the scaled 0–255 value. An int outside ChangeType falls
		/// through to "error".
		/// </summary>
		public override string GetDetails(List<IProperty> properties)
		{
			ChangeType type = (ChangeType) GetPropertyValue(properties, ChangeTypeProperty, (int)ChangeType.FixedChange);
			int amount = GetPropertyValue(properties, ParamProperty, 100);

			switch(type)
			{
				case ChangeType.Decrease:
					return DesktopResources.Decrease + " " + amount.ToString();
				case ChangeType.FixedChange:
					return DesktopResources.Fixed + " " + amount.ToString();
				case ChangeType.Increase:
					return DesktopResources.Increase +  " " + amount.ToString();
			}

			return "error";
		}
	}
}
