/*
 * Moves the selection in the picture browser to the top, the bottom, the next or the previous
 * picture. The direction is stored as the integer of ViewerMoveOptions in a single Navigate
 * property, written by ShowDialog and read by Execute and GetDetails through GetNavigation.
 * Execute looks up the page handler for the plugin's browser name and hands the direction to that
 * handler's last filter, which makes the move.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Commands.Dialogs;
using System.Windows.Forms;

namespace LanriNia.Communicator.PictureViewer.Commands
{
	public class BrowserSelectByIndex : PluginCommandClass<PictureViewerDocument>
	{

		public const string CommandID = "{CA92D586-7CCE-40b8-9A76-EACD022546C0}";
		public const string ViewerNavigateName = "Navigate";
		
		public BrowserSelectByIndex()
			:
			base(
				CommandID,
				Properties.Resources.CommandBrowserSelectByIndex,
				Properties.Resources.CommandBrowserSelectByIndexDescription,
                Properties.Resources.PluginName,
				Properties.Resources.PictureBrowserSubGroup)
		{
			// Marks the command as configured through ShowDialog.
			this.HasDialog = true;
		}

		public override string GetDetails(List<IProperty> properties)
		{
			ViewerMoveOptions option = GetNavigation(properties);
			switch (option)
			{
				case ViewerMoveOptions.toTop:
					return Properties.Resources.NavigateTop;

				case ViewerMoveOptions.toBottom:
					return Properties.Resources.NavigateBottom;

				case ViewerMoveOptions.next:
					return Properties.Resources.NavigateNext;

				case ViewerMoveOptions.previous:
					return Properties.Resources.NavigatePrevious;

				default:
					// A value outside the four known options shows no detail text.
					return "";
			}
		}


		public override void Execute(List<IProperty> properties)
		{
			ViewerMoveOptions option = GetNavigation(properties);

			// The page handler is found by the name the plugin gives its browser, with an empty
			// string as the second argument.
			PageHandler handler = Document.GetPageHandler(
				((PictureViewerPlugin)this.Plugin).GetBrowserName(), "");

			((PictureViewerFilter)handler.LastFilter).SelectPicture(option);

		}

		public override bool ShowDialog(List<IProperty> properties)
		{
			NavigateInViewerDialog dlg = new NavigateInViewerDialog(
				Name,
				GetNavigation(properties));
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// Clearing first leaves exactly one Navigate entry holding the newly chosen
				// direction.
				properties.Clear();
				properties.Add(new PropertyClass(
					ViewerNavigateName,
					((int)dlg.MoveTo).ToString()));
				return true;
			}
			// A cancelled dialog keeps the earlier direction.
			return false;
		}

		private ViewerMoveOptions GetNavigation(List<IProperty> properties)
		{
			// A missing property falls back to ViewerMoveOptions.next.
			return (ViewerMoveOptions)GetPropertyValue(properties, ViewerNavigateName, (int)ViewerMoveOptions.next);
		}
	
	}
}
