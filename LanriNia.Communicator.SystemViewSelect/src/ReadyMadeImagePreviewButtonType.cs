/*
 * A list-style button type that shows, on each button, the picture of the ready-made page set at
 * its list index, and optionally its title. The base class drives the updates, and this type
 * supplies the button count and how a single button is filled or cleared.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemViewSelect
{
	class ReadyMadeImagePreviewButtonType : ReadyMadePreviewButtonType
	{
		/// <summary>
		/// The fixed ID registers the type and also finds this type's list buttons on a page.
		/// </summary>
		public static string ButtonTypeID { get { return "{394B0BF4-607F-46b8-AF1C-6EB63B41165C}"; } }

		public ReadyMadeImagePreviewButtonType()
			: base(ButtonTypeID, Properties.SVSResources.ReadyMadeImagePreviewButtonTypeName, Properties.SVSResources.ReadyMadeImagePreviewButtonTypeDescription, Properties.SVSResources.SubSystem, Properties.SVSResources.SystemViewSelect, true)
		{
			IsList = true;
		}

		protected override int GetButtonCount(Page activePage)
		{
			// The count is the highest list index plus one; indices 0, 1 and 4 give 5 buttons.
			return activePage.GetHighestListIndexByType(ButtonTypeID) + 1;
		}

		protected override void UpdateReadyMadeButton(ReadyMadeCollection coll, int readyMadeIndex, DisplayButton readyMadeButton, List<IProperty> properties)
		{
			bool showName = GetPropertyValue(properties, PropertyShowName, false);

			// Only the upper bound matters here, since Count is never negative. An index past the
			// end clears the picture and, when names are shown, the text.
			if (coll.Count >= 0 && readyMadeIndex < coll.Count)
			{
				ReadyMadeItem item = coll[readyMadeIndex];
				// An item with an empty Path leaves the button as it was.
				if (item.Path.Length > 0)
				{
					readyMadeButton.PictureFileName = item.ImagePath;
					if (showName)
						readyMadeButton.TextObject.Text = item.Title;
				}
			}
			else
			{
				readyMadeButton.PictureFileName = "";
				if (showName)
					readyMadeButton.TextObject.Text = "";
			}
		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton displayButton = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			// The label is the resource text plus the one-based list index, so list index 0 shows
			// "... 1".
			displayButton.FixedSetupViewText = Properties.SVSResources.ReadyMadeImagePreviewButtonTypeSetupViewText + @" " + (displayButton.ButtonType.ListIndex + 1);
			displayButton.LockNormalText = true;
		}
	}
}
