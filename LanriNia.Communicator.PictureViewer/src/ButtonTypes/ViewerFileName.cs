/*
 * Keeps a display button showing the title of the picture the viewer currently shows. The
 * constructor subscribes to the document's viewer-changed event, and each time it fires the
 * handler asks the host's button handler to refresh every button registered under ButtonTypeID,
 * which leads back into UpdateButton. UpdateButton reads the viewer's current picture and either
 * shows its title or hides the button, while UpdateButtonSetupView pins the setup-mode text to the
 * type's name.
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
	public class ViewerFileName : PluginButtonTypeClass<PictureViewerDocument>
	{


		public const string ButtonTypeID = "{563FBC2F-899E-4fea-85BA-34D82B050ED6}";

		public ViewerFileName(PictureViewerDocument document)
			:
			base(
				ButtonTypeID,
				Properties.Resources.ButtonTypeViewerFileName,
				Properties.Resources.ButtonTypeViewerFileNameDesription,
				Properties.Resources.PluginName,
				Properties.Resources.PictureViewerSlideshowSubGroup)
		{
			this.Document = document;
			this.Document.OnViewerChanged += 
				new OnViewerChangedEventHandler(Document_OnViewerChanged);
		}

		void Document_OnViewerChanged(object sender, EventArgs e)
		{
			// The event can fire while the plugin has no display document, and the refresh call
			// below would then dereference null, so it is skipped.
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
					// Ellipsis is turned on only for text that does not wrap and is cut; wrapping
					// text keeps ellipsis off.
					button.TextObject.WordEllipsis = ((!button.TextObject.WrapText) && (button.TextObject.CutText));
					button.TextObject.Text = pic.Title;
				}
				else
				{
					// With no current picture the button is hidden, and its previous title stays
					// in TextObject unseen.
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
