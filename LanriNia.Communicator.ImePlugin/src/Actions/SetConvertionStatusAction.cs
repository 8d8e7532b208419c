/*
 * Lets a button set the IME conversion status to Auto, None or a toggle between them, with a
 * dialog for choosing the mode. The choice is kept as a single property named ImeConvertionMode
 * that holds the enum's integer value as a string. ShowDialog writes that property, and Execute
 * and GetDetails read it back through GetPropertyValue with 2 passed as the default argument. The
 * constructor connects the action to SelectedConvertionModeButtonType, which displays the
 * resulting status.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.ImePlugin.ButtonTypes;
using LanriNia.Communicator.ImePlugin.Dialogs;
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.ImePlugin.Actions
{
	internal class SetConvertionStatusAction : PluginCommandClass<global::LanriNia.Communicator.ImePlugin.ImePlugin>
	{
		public const string TypeProperty = "ImeConvertionMode";

		public static string CommandID => "{C5C7720C-AD91-4460-8F41-033DD35F1963}";

		public SetConvertionStatusAction()
			: base(CommandID, Resources.SetConvertionModeActionName, Resources.SetConvertionModeActionDescription, Resources.ImePluginName, Resources.SettingsSubGroupName)
		{
			HasDialog = true;
			ConnectedButtonTypeIDs = new List<string>();
			ConnectedButtonTypeIDs.Add(SelectedConvertionModeButtonType.ButtonTypeID);
		}

		public override void Execute(List<IProperty> properties)
		{
			// A stored value that matches none of the three cases falls through the switch and
			// changes nothing.
			ConvertionMode hook = (ConvertionMode)GetPropertyValue(properties, "ImeConvertionMode", 2);
			switch (hook)
			{
			case ConvertionMode.Auto:
				base.Document.ImeHandler.SetConvertionStatus(true);
				break;
			case ConvertionMode.None:
				base.Document.ImeHandler.SetConvertionStatus(false);
				break;
			case ConvertionMode.Toggle:
				base.Document.ImeHandler.ToggleConvertionStatus();
				break;
			}
		}

		public override bool ShowDialog(List<IProperty> properties)
		{
			SetConvertionStatusActionDialog setConvertionStatusActionDialog = new SetConvertionStatusActionDialog();
			setConvertionStatusActionDialog.DialogText = base.Name;
			setConvertionStatusActionDialog.Mode = (ConvertionMode)GetPropertyValue(properties, "ImeConvertionMode", 2);
			if (setConvertionStatusActionDialog.ShowDialog() == DialogResult.OK)
			{
				// Clearing first leaves the list holding exactly this one property.
				properties.Clear();
				properties.Add(new PropertyClass("ImeConvertionMode", ((int)setConvertionStatusActionDialog.Mode).ToString()));
				return true;
			}
			return false;
		}

		public override string GetDetails(List<IProperty> properties)
		{
			ConvertionMode val = (ConvertionMode)GetPropertyValue(properties, "ImeConvertionMode", 2);
			switch (val)
			{
			case ConvertionMode.Auto:
				return Resources.Auto;
			case ConvertionMode.None:
				return Resources.None;
			case ConvertionMode.Toggle:
				return Resources.ToggleAutoNone;
			default:
				// Reached for any mode value the three cases do not name, which gives empty
				// details text.
				return string.Empty;
			}
		}
	}
}
