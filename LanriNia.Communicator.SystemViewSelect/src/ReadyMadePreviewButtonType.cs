using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities.Files;

namespace LanriNia.Communicator.SystemViewSelect
{
	/// <summary>
	/// Subclass of View Select button that maintains a list of indices into a
	/// list of possible contents. Those item contents appear in the buttons and
	/// the indices are scrolled according to START and END buttons.
	/// </summary>
	abstract class ReadyMadePreviewButtonType : ReadyMadeButtonType
	{
		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="description"></param>
		/// <param name="groupName"></param>
		/// <param name="subGroup"></param>
		/// <param name="showNameCheckBoxVisible"></param>
		protected ReadyMadePreviewButtonType(string id, string name, string description,
			 string groupName, string subGroup, bool showNameCheckBoxVisible) :
			base(id, name, description, groupName, subGroup, showNameCheckBoxVisible)
		{
			// Marking the type as a list gives each button a ListIndex, which UpdateButton uses to
			// choose its item.
			IsList = true;
		}

		#region Abstract functions
		/// <summary>
		/// Update the button with the background image and associated properties.
		/// </summary>
		/// <param name="readyMadeIndex"></param>
		/// <param name="readyMadeButton"></param>
		/// <param name="properties"></param>
		protected abstract void UpdateReadyMadeButton(ReadyMadeCollection coll, int readyMadeIndex, DisplayButton readyMadeButton, List<IProperty> properties);
		/// <summary>
		/// The number of buttons on the active screen.
		/// </summary>
		/// <param name="activePage"></param>
		/// <returns></returns>
		protected abstract int GetButtonCount(Page activePage);
		#endregion

		#region Public functions
		/// <summary>
		/// Updates a button with the selected ready made page set image.
		/// The index scrolls through the document's ready made collection.
		/// </summary>
		/// <param name="buttonID"></param>
		/// <param name="properties"></param>
		public sealed override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			if (!Document.IsInitialized)
			{
				Document.Initialize();
			}
			// This assumes the ID belongs to a DisplayButton; any other object makes the cast
			// throw.
			DisplayButton readyMadeButton = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			IButtonType buttonType = readyMadeButton.ButtonType;
			IDisplayObject displayObject = (IDisplayObject)readyMadeButton;
			Page activePage = (Page)Document.DisplayDocument.Display.ActivePage;

			// The set of buttons on the active screen which have a consecutive set of indices.
			int buttonCountOnActivePage = GetButtonCount(activePage);

			// The offset of this set of buttons' indices in the context of all the
			// preview buttons in the active screen.
			int buffer = Document.GetScrollValueOffsetFromButtonType(buttonType);
			// An offset beyond the maximum for the current page size is treated as stale and all
			// scroll values are reset, and the offset is read again for this update.
			if (buffer > Document.GetMaxScrollValueFromButtonType(buttonType, buttonCountOnActivePage))
			{
				// If greater, it means the user started scrolling through categories of ready made buttons.
				Document.ResetScrollValues();
				buffer = Document.GetScrollValueOffsetFromButtonType(buttonType);
			}

			// The index of the ready made image's filename in the document's ready made collection.
			int readyMadeIndex = readyMadeButton.ButtonType.ListIndex + buffer * buttonCountOnActivePage;

			ReadyMadeCollection readyMadeCollection = Document.GetReadyMadeCollectionFromButtonType(buttonType);
			// A missing collection or an index beyond its end hides the button, so the last page
			// can show fewer buttons than the bar holds.
			if (readyMadeCollection == null ||
				 readyMadeIndex < 0 || readyMadeIndex >= readyMadeCollection.Count)
			{
				// Hide the index button if the index is greater than the number of available ready made images.
				displayObject.Visible = false;
			}
			else
			{
				// Visibility is set explicitly in both branches because a button hidden on one
				// page must reappear when scrolling back.
				displayObject.Visible = true;
				// If the image is within the bounds of the ready mades, update it.
				UpdateReadyMadeButton(readyMadeCollection, readyMadeIndex, readyMadeButton, properties);
			}
		}
		#endregion

		#region Helper functions

		protected string GetShortFileNameNoExt(string fullFileName)
		{
			FileString fileString = new FileString(fullFileName);
			return fileString.GetShortFileNameNoExt();
		}

		#endregion
	}
}
