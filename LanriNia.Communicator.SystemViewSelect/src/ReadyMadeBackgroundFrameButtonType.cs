using LanriNia.Communicator.PluginBase;
using System.Collections.Generic;
using System.Windows.Forms;

using VSCommunicatorLib;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Files;
using LanriNia.Communicator.SystemViewSelect.Properties;


namespace LanriNia.Communicator.SystemViewSelect
{
	/// <summary>
	/// This class represents a Ready Made page set image button type and its behaviour
	/// </summary>
	class ReadyMadeBackgroundFrameButtonType : ReadyMadePreviewButtonType
	{
		#region Constructors
		public static string ButtonTypeID
		{
			// This fixed ID is how the host finds buttons of this type, including in
			// GetButtonCount, so it must not change.
			get { return "{A82BA63C-79D1-4777-A963-7DC88BA3593B}"; }
		}
		public ReadyMadeBackgroundFrameButtonType() : base(ButtonTypeID,
			SVSResources.ReadyMadeBackgroundFrameButtonTypeName,
			SVSResources.ReadyMadeBackgroundFrameButtonTypeDescription,
			SVSResources.SubSystem, 
			SVSResources.SystemViewSelect, 
			false)
		{ }
		#endregion

		#region Overrides
		/// <summary>
		/// Nothing is drawn here; the base class still shows or hides the button by index.
		/// </summary>
		protected override void UpdateReadyMadeButton(ReadyMadeCollection coll, int readyMadeIndex, DisplayButton readyMadeButton, List<IProperty> properties)
		{
		}

		/// <summary>
		/// The number of buttons on the active screen.
		/// </summary>
		/// <param name="activePage"></param>
		/// <returns></returns>
		protected override int GetButtonCount(Page activePage)
		{
			// The count is taken from the highest list index plus one, so gaps in the numbering
			// still count. Indices 0, 1 and 3 give 4.
			return activePage.GetHighestListIndexByType(ButtonTypeID) + 1;
		}

		/// <summary>
		/// Updates the setup view caption to a preview of what the button will show.
		/// </summary>
		/// <param name="buttonID"></param>
		/// <param name="properties"></param>
		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton displayButton = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			// The caption shows a one-based position, so ListIndex 0 appears as 1.
			displayButton.FixedSetupViewText = SVSResources.ReadyMadeBackgroundFrameButtonTypeSetupViewText + " " + (displayButton.ButtonType.ListIndex + 1);
			// Locking keeps the normal text from replacing this fixed setup caption.
			displayButton.LockNormalText = true;
		}
		#endregion
	}
}
