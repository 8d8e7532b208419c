/*
 * Switches the current album between single and multiple picture selection. The mode is stored as
 * the integer of SelectionType in a single Selection property: ShowDialog writes it, and Execute
 * and GetDetails read it back through GetSelectionType.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Commands.Dialogs;
using System.Windows.Forms;

namespace LanriNia.Communicator.PictureViewer.Commands
{
	public class AlbumChangeSelectionMode : PluginCommandClass<PictureViewerDocument>
	{

		public const string CommandID = "{94917FDD-7141-4370-8033-7DA1973A781F}";

		public const string SelectionPropertyName = "Selection";


		public AlbumChangeSelectionMode()
			:
			     base(
				CommandID,
				Properties.Resources.CommandAlbumChangeSelectionMode,
				Properties.Resources.CommandAlbumChangeSelectionModeDescription,
				Properties.Resources.PluginName,
				Properties.Resources.SelectedAlbumPicturesSubGroup)
		{
			// Marks the command as configured through ShowDialog.
			this.HasDialog = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;
			// With no current album there is nothing to switch, so the call is skipped.
			if (album != null)
			{
				album.ChangeSelectionType(GetSelectionType(properties));
			}
		}

		public override string GetDetails(List<IProperty> properties)
		{
			SelectionType type = GetSelectionType(properties);
			// Every value other than Single, including integers outside the enum, is reported as
			// multiple selection.
			if (type == SelectionType.Single)
			{
				return Properties.Resources.SingleSelectionName;
			}
			else
			{
				return Properties.Resources.MultipleSelectionName;
			}
		}

		public override bool ShowDialog(List<IProperty> properties)
		{
			ChangeSelectionModeDialog dlg = new ChangeSelectionModeDialog(
				Name,
				GetSelectionType(properties));
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// Clearing first keeps exactly one Selection entry, so a new choice replaces the
				// old one rather than adding a second.
				properties.Clear();
				properties.Add(new PropertyClass(
					SelectionPropertyName,
					((int)dlg.SelectionMode).ToString()));
				return true;
			}
			// A cancelled dialog leaves the properties as they were.
			return false;
		}

		private SelectionType GetSelectionType(List<IProperty> properties)
		{
			// A missing property falls back to SelectionType.Single.
			return (SelectionType)GetPropertyValue(properties, SelectionPropertyName, (int)SelectionType.Single);
		}
	
	}
}
