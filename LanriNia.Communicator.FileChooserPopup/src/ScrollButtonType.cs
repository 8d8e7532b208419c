/*
 * Shows which part of the file list is visible as a status text. The text is recomputed for every
 * button of this type whenever the document raises OnUpdate.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.FileChooserPopup.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.FileChooserPopup
{
    //Button Type that displays information about the range of scrolled files. Like this: [3 - 5 of 275]
	internal class ScrollButtonType : PluginButtonTypeClass<FileChooserDocument>
	{
		internal ScrollButtonType(FileChooserDocument document) :
			base(ButtonTypeID, Resources.ScrollButtonTypeName, Resources.ScrollButtonTypeDescription,
			Resources.GroupName, Resources.Files)
		{
			Document = document;
			Document.OnUpdate += Update;
		}

		private void Update()
		{
			Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
		}

		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
				int numberOfFiles = Document.GetNumberOfFiles();
				int fileListOffset = Document.FileListOffset; //zero based
                // The highest list index among buttons with this type ID on the active page, plus
                // one, is taken as the number of visible rows. For example, indexes 0 to 2 mean 3
                // rows.
                int ListLength = Plugin.DisplayDocument.Display.ActivePage.GetHighestListIndexByType("{EA11830B-C4F9-4462-A1E1-ECD612CC193E}") + 1; // +1 to change zero based number of elements

                // With 9 files, offset 2 and 3 rows, from is 3 and to is max(3, min(5, 9)), which
                // is 5. With offset 8, both from and to are 9. With no files, both are 0.
                int from = Math.Min(fileListOffset + 1, numberOfFiles);      //So as to not show [0 of x]
                int to = Math.Max(from, Math.Min(fileListOffset + ListLength, numberOfFiles)); //So as to not show [4 of 3]
                
                // Equal bounds use the single-number format, which also covers an empty folder
                // shown with 0 and 0.
                if (from == to)
                    button.TextObject.Text = string.Format(Resources.SCROLLSTATUS_ZERO, from, numberOfFiles);  //Like this: [3 of 9]
                else
                    button.TextObject.Text = string.Format(Resources.SCROLLSTATUS, from, to, numberOfFiles);  //Like this: [3 - 5 of 9]
			}
		}

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.FixedSetupViewText = Resources.ScrollStatusButtonSetupViewText;
                button.LockNormalText = true;
            }
        }

        internal const string ButtonTypeID = "{3C841225-441D-4132-9DF5-ED2AB9FF192D}";
	}
}
