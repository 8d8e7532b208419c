/*
 * Changes the keyboard layout: it reads the chosen layout from the "Layout" property, where a
 * missing value means 0, the first Layout value. It lets the user pick a layout in a dialog,
 * applies it to the keyboard document and names it with a localized string. ShowDialog writes the
 * property list that Execute and GetDetails later read.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.KeyboardPlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.KeyboardPlugin
{
	internal class CommandChangeLayout : PluginCommandClass<KeyboardDocument>
	{
		public const string CommandID = "{CDE87B24-2EA2-4efc-885F-B1527DAC6658}";
		public const string LayoutProperty = "Layout";

		public CommandChangeLayout() :
			base(CommandID, Resources.LayoutCommandName, Resources.LayoutCommandDescription,
				Resources.MainGroup, Resources.SubGroupKeyContent)
		{
			this.HasDialog = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			Document.CurrentLayout = (KeyboardDocument.Layout)(GetPropertyValue(properties, LayoutProperty, 0));
			// Buttons of the keyboard button type are updated after the layout changes, so they
			// redraw with their text for the new layout; RebuildMatrix collects buttons by this
			// same type id.
			Document.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType("{9CF14461-8749-4fa4-B704-F27BE04D3ED4}");
		}
		
		public override bool ShowDialog(List<IProperty> properties)
		{
			KeyboardDocument.Layout lay = (KeyboardDocument.Layout)(GetPropertyValue(properties, LayoutProperty, 0));
			ChangeLayoutDialog dialog = new ChangeLayoutDialog(lay);
			dialog.DialogText = Name;
			DialogResult result = dialog.ShowDialog();
			if (result == DialogResult.OK)
			{
				// On OK the list is replaced by one Layout entry holding the enum's integer as
				// text, e.g. "3" for pointer; on Cancel the list is left untouched.
				properties.Clear();
				properties.Add(new PropertyClass(LayoutProperty, ((int)dialog.ChoosedLayout).ToString()));
				return true;
			}
			return false;
		}
		
		public override string GetDetails(List<IProperty> properties)
		{
			KeyboardDocument.Layout lay = (KeyboardDocument.Layout)(GetPropertyValue(properties, LayoutProperty, 0));
			
			switch (lay)
			{
				case KeyboardDocument.Layout.abc:
					return Resources.Abc;
				case KeyboardDocument.Layout.pointer:
					return Resources.Pointer;
				case KeyboardDocument.Layout.qwerty:
					return Resources.Qwerty;
				case KeyboardDocument.Layout.scan:
					return Resources.Scann;
				// Values outside the four layouts give an empty description.
				default:
					return "";
			}
		}
	}
}
