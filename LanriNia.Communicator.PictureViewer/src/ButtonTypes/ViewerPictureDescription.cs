/*
 * Keeps a display button showing the description of the picture the viewer currently shows. Two
 * document events lead to the same refresh: a viewer change, meaning another current picture, and
 * a description change, which AddDescription and AlbumSetDescription raise through
 * FireOnDescriptionChanged. Each handler asks the host to refresh all buttons of ButtonTypeID,
 * which reaches UpdateButton; it writes the current picture's Description into the button or hides
 * the button when there is no current picture. UpdateButtonSetupView locks the setup-mode text to
 * the type's name.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PictureViewer.PluginVariables;
using LanriNia.Communicator.PictureViewer.Commands.Dialogs;
using System.Windows.Forms;


namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
	public class ViewerPictureDescription : PluginButtonTypeClass<PictureViewerDocument>
	{
		public const string ButtonTypeID = "{51A19EDC-2A33-4232-B438-DB478815583F}";

		public ViewerPictureDescription(PictureViewerDocument document)
			:
			base(
				ButtonTypeID,
				Properties.Resources.ButtonTypeViewerDescriptionName,
				Properties.Resources.ButtonTypeViewerDescriptionDescription,
				Properties.Resources.PluginName,
				Properties.Resources.PictureViewerSlideshowSubGroup)
		{
			this.Document = document;
			this.Document.OnViewerChanged += 
				new OnViewerChangedEventHandler(Document_OnViewerChanged);
			// Without this subscription an edited description would only appear once the viewer
			// moves to another picture.
			this.Document.OnDescriptionChanged +=
				new DescriptionChangedEventHandler(Document_OnDescriptionChanged);
		}

		void Document_OnDescriptionChanged(
			object sender, 
			EventArgs args)
		{
			// The plugin or its display document may not be set yet when the event fires;
			// refreshing then would dereference null.
			if ((this.Plugin == null) || (this.Plugin.DisplayDocument == null))
			{
				return;
			}

			this.Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.
				UpdateButtonsByType(ButtonTypeID);
		}

		void Document_OnViewerChanged(object sender, EventArgs e)
		{
			if ((this.Plugin == null) || (this.Plugin.DisplayDocument == null))
			{
				return;
			}

			this.Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.
				UpdateButtonsByType(ButtonTypeID);
		}



		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
				Picture pic = Document.PictureLibrary.Viewer.GetCurrent();
				if (pic != null)
				{
					button.Visible = true;
					// Ellipsis applies only to text that neither wraps nor escapes cutting, as in
					// ViewerFileName.
					button.TextObject.WordEllipsis = ((!button.TextObject.WrapText) && (button.TextObject.CutText));
					button.TextObject.Text = pic.Description;
				}
				else
				{
					// No current picture hides the button; the old description text is left in
					// place but not shown.
					button.Visible = false;
				}
			}
		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
				button.FixedSetupViewText = this.Name;
				button.LockNormalText = true;
			}
		}

		
	}
}
