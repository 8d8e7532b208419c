/*
 * Shows page set titles on list buttons, one button per list index used on the active page.
 * GetButtonCount sizes the list from the highest index in use, UpdateReadyMadeButton writes the
 * matching collection item's title to each button, and UpdateButtonSetupView labels each button in
 * setup view with its position counted from 1.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemViewSelect
{
	/// <summary>
	/// List button type that shows only the page set title.
	/// </summary>
	class ReadyMadeNameButtonType : ReadyMadePreviewButtonType
	{
		public static string ButtonTypeID { get { return "{1FD9F3FD-5AEB-4cc2-99CE-240B46806F18}"; } }

		public ReadyMadeNameButtonType()
			: base(ButtonTypeID, Properties.SVSResources.ReadyMadeNameButtonTypeName, Properties.SVSResources.ReadyMadeNameButtonTypeDescription, Properties.SVSResources.SubSystem, Properties.SVSResources.SystemViewSelect, false)
		{
			IsList = true;
		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton displayButton = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			// List index 2 is labelled "<text> 3".
			displayButton.FixedSetupViewText = Properties.SVSResources.ReadyMadeNameButtonTypeSetupViewText + @" " + (displayButton.ButtonType.ListIndex + 1);
			displayButton.LockNormalText = true;
		}

		protected override int GetButtonCount(Page activePage)
		{
			// Indexes 0 and 3 give 4 buttons, so the unused indexes 1 and 2 still get buttons.
			return activePage.GetHighestListIndexByType(ButtonTypeID) + 1;
		}

		protected override void UpdateReadyMadeButton(ReadyMadeCollection coll, int readyMadeIndex, DisplayButton readyMadeButton, List<IProperty> properties)
		{
			// An index outside the collection clears the text, so with 3 items, index 3 and above
			// go blank.
			if (readyMadeIndex >= 0 && readyMadeIndex < coll.Count)
			{
				ReadyMadeItem item = coll[readyMadeIndex];
				// An empty title leaves the button's previous text in place rather than clearing
				// it.
				if (item.Title.Length > 0)
				{
					readyMadeButton.TextObject.Text = item.Title;
				}
			}
			else
			{
				readyMadeButton.TextObject.Text = "";
			}
		}
	}
}
