/*
 * Scrolls the document's file list up or down by the number of visible rows. The direction is kept
 * as an integer property named ScrollDirection, is chosen in a dialog, and defaults to Down when
 * the property is missing.
 */
using System.Collections.Generic;
using LanriNia.Communicator.FileChooserPopup.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;
using VSCommunicatorLib;

namespace LanriNia.Communicator.FileChooserPopup
{
	internal class ScrollFileListCommand : PluginCommandClass<FileChooserDocument>
	{
		internal ScrollFileListCommand() : base(CommandID,
			Resources.ScrollFileListCommandName, Resources.ScrollFileListCommandDescription, Resources.GroupName, Resources.Files)
		{
			// Declares that this command has a settings dialog, which is the ShowDialog override
			// below.
			HasDialog = true;
		}

		public override void Execute(System.Collections.Generic.List<IProperty> properties)
		{
            // The row count uses the same formula as the scroll status button. It is passed to the
            // document, which does the actual scrolling.
            int ListLength = Plugin.DisplayDocument.Display.ActivePage.GetHighestListIndexByType("{EA11830B-C4F9-4462-A1E1-ECD612CC193E}") + 1; // +1 to change zero based number of elements
			ScrollDirection direction = (ScrollDirection) GetPropertyValue(properties,ScrollDirectionPropertyName, (int) ScrollDirection.Down);
            if (direction == ScrollDirection.Down) Document.ScrollDown(ListLength);
            else Document.ScrollUp(ListLength);
		}

		public override bool ShowDialog(System.Collections.Generic.List<IProperty> properties)
		{
			VerticalScrollDirectionDialog dialog = new VerticalScrollDirectionDialog(Name);
			// The dialog opens preset to the stored direction, or to Down when nothing is stored
			// yet.
			dialog.ScrollDirection = (ScrollDirection) GetPropertyValue(properties,ScrollDirectionPropertyName, (int) ScrollDirection.Down);
			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// On OK, all earlier properties are replaced by the single direction, stored as
				// its integer text. Cancel leaves them untouched and returns false.
				properties.Clear();
                properties.Add(new PropertyClass(ScrollDirectionPropertyName, ((int)dialog.ScrollDirection).ToString()));
				return true;
			}
			return false;
		}

		public override string GetDetails(List<IProperty> properties)
		{
			ScrollDirection direction = (ScrollDirection) GetPropertyValue(properties,ScrollDirectionPropertyName, (int) ScrollDirection.Down);
			// Any stored number other than Up or Down gives an empty detail string.
			switch (direction) 
				{
					case ScrollDirection.Up:
					return Resources.ScrollDirectionUp;
					case ScrollDirection.Down:
					return Resources.ScrollDirectionDown;
				}
			return string.Empty;
		}

		internal const string CommandID ="{6B7998D0-4F90-4AA4-A8E6-08967604CB7C}";
        internal const string ScrollDirectionPropertyName = "ScrollDirection";
	}
}
