/*
 * Marks each ready-made list button whose collection entry is among the selected displays, and
 * lets the button's content-context setting be edited. GetButtonCount tells how many list buttons
 * of this type are on the active page, and UpdateReadyMadeButton paints each one from its
 * collection index. StartEdit builds the property control and keeps it in _userControl until
 * StopEdit reads the values back and drops it, so the two are meant to be called as a pair in that
 * order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemViewSelect
{
	internal class ReadyMadeSelectedButtonType : ReadyMadePreviewButtonType
	{
		#region --- Statics ---

		#region + ButtonTypeID {get;}

		public static string ButtonTypeID
		{
			get { return "{7BDE9AD9-43CA-4174-B714-25D1440D6103}"; }
		}

		#endregion + ButtonTypeID {get;}

		#endregion

		/// <summary>
		/// Editor built by StartEdit; it is set only between StartEdit and StopEdit, and StopEdit
		/// depends on it being there.
		/// </summary>
		private ReadyMadePreviewWithContextUserControl _userControl;

		public ReadyMadeSelectedButtonType()
			: base(ButtonTypeID, Properties.SVSResources.ReadyMadeSelectedButtonTypeName, Properties.SVSResources.ReadyMadeSelectedButtonTypeDescription, Properties.SVSResources.SubSystem, Properties.SVSResources.SystemViewSelect, false)
		{
			IsList = true;
		}

		protected override int GetButtonCount(Page activePage)
		{
			// List indexes are zero-based, so a highest index of 3 gives four buttons; a negative
			// highest index gives a count of zero or less.
			return activePage.GetHighestListIndexByType(ButtonTypeID) + 1;
		}

		protected override void UpdateReadyMadeButton(ReadyMadeCollection coll, int readyMadeIndex, DisplayButton readyMadeButton, List<IProperty> properties)
		{
			string text = string.Empty;
			Color color = Color.White;
			// An index outside the collection, such as 5 with five entries, keeps the blank text
			// and white background instead of reading past the end.
			if (readyMadeIndex >= 0 && readyMadeIndex < coll.Count)
			{
				SelectedDisplaysCollection selectedDisplays = Document.GetSelectedPageSetsFromButtonType(readyMadeButton.ButtonType);
				// The marker is set only when the button type has a selected-displays collection
				// and that collection holds this entry's path; otherwise the defaults stay.
				if (selectedDisplays != null && selectedDisplays.IsAdded(coll[readyMadeIndex].Path))
				{
					text = "ü";
					color = Color.Gold;
				}
			}
			readyMadeButton.TextObject.Text = text;
			// The colour is converted to a Win32 colour value before it is stored on the button.
			readyMadeButton.BackgroundColor = ColorTranslator.ToWin32(color);
		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
			// Shows a one-based position in setup view, so ListIndex 0 reads as "1", and locks the
			// text so it is not edited as normal text.
			button.FixedSetupViewText = (button.ButtonType.ListIndex + 1).ToString();
			button.LockNormalText = true;
		}

		public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
		{
			_userControl = new ReadyMadePreviewWithContextUserControl(Document);
			InitializeUserControl(properties, _userControl);
			return _userControl;
		}

		protected void InitializeUserControl(List<IProperty> properties, ReadyMadePreviewWithContextUserControl userControl)
		{
			base.InitializeUserControl(properties, userControl);

			// Runs the base initialization first, then loads the content-context name, which the
			// base step does not set.
			userControl.SelectedContentContextName = GetPropertyValue(properties, PropertySelectedContentContextName);
		}

		public override List<IProperty> StopEdit()
		{
			List<IProperty> properties = new List<IProperty>();
			GetPropertiesFromUserControl(_userControl, properties);
			// Clearing the field ends the edit session, so a later StopEdit without a new
			// StartEdit would pass null to GetPropertiesFromUserControl.
			_userControl = null;
			return properties;
		}

		protected void GetPropertiesFromUserControl(ReadyMadePreviewWithContextUserControl userControl, List<IProperty> properties)
		{
			base.GetPropertiesFromUserControl(userControl, properties);
			// Adds the content-context name after the base properties, so the list returned by
			// StopEdit holds the base values plus this one entry.
			properties.Add(new PropertyClass(PropertySelectedContentContextName, userControl.SelectedContentContextName));
		}
	}
}
