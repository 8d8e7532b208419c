/*
 * Marks the ready-made list button whose page is the current home page and lets its
 * content-context setting be edited. Each list button is painted from its collection index by
 * comparing that entry's full path with the home-page path for the button type.
 * SetHomePageFromReadyMadeCommand is set up as the default command, and StartEdit and StopEdit
 * share the _userControl editor, which exists only between those two calls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemViewSelect
{
	/// <summary>
	/// A ButtonType used to indicate the Page to be used as the HomePage
	/// </summary>
	internal class ReadyMadeSelectedHomePageButtonType : ReadyMadePreviewButtonType
	{
		#region --- Statics ---

		#region + ButtonTypeID {get;}

		public static string ButtonTypeID
		{
			get { return "{4291E75F-2D66-4977-9386-B7684F711DCB}"; }
		}

		#endregion + ButtonTypeID {get;}

		#endregion

		/// <summary>
		/// Editor built by StartEdit and read and cleared by StopEdit.
		/// </summary>
		private ReadyMadePreviewWithContextUserControl _userControl;

		public ReadyMadeSelectedHomePageButtonType()
			: base(ButtonTypeID, Properties.SVSResources.ReadyMadeHomePageName, Properties.SVSResources.ReadyMadeHomePageDescription, Properties.SVSResources.SubSystem, Properties.SVSResources.SystemViewSelect, false)
		{
			IsList = true;
			// Pressing one of these buttons runs SetHomePageFromReadyMadeCommand by default,
			// unless the button is set up with other commands.
			DefaultCommands = new List<string>();
			DefaultCommands.Add(SetHomePageFromReadyMadeCommand.CommandID);
		}

		protected override int GetButtonCount(Page activePage)
		{
			// Zero-based highest list index plus one; no buttons of this type gives a count of
			// zero or less.
			return activePage.GetHighestListIndexByType(ButtonTypeID) + 1;
		}

		protected override void UpdateReadyMadeButton(ReadyMadeCollection coll, int readyMadeIndex, DisplayButton readyMadeButton, List<IProperty> properties)
		{
			string text = string.Empty;
			Color color = Color.White;
			// An index beyond the collection keeps the button blank and white.
			if (readyMadeIndex >= 0 && readyMadeIndex < coll.Count)
			{
				string homePagePath = Document.GetHomePageFromButtonType(readyMadeButton.ButtonType);
				string pagePath = coll[readyMadeIndex].Path;
				// An empty home-page path never matches. The page path is expanded with
				// GetFullPath and both sides are lower-cased, so the test ignores case, but the
				// stored home path is compared as it stands and is not expanded. For example, a
				// relative "pages\A.pag" matches a stored "C:\Work\Pages\a.pag" when the current
				// directory is C:\Work.
				if (homePagePath != string.Empty && (System.IO.Path.GetFullPath(pagePath).ToLower() == homePagePath.ToLower()))
				{
					text = "ü";
					color = Color.Gold;
				}
			}
			readyMadeButton.TextObject.Text = text;
			readyMadeButton.BackgroundColor = ColorTranslator.ToWin32(color);
		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

			// Unlike the selected-displays button, no fixed setup text is set; only the normal
			// text is locked.
			button.LockNormalText = true;
		}

		public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
		{
			_userControl = new ReadyMadePreviewWithContextUserControl(Document);
			InitializeUserControl(properties, _userControl);
			return _userControl;
		}

		private void InitializeUserControl(List<IProperty> properties, ReadyMadePreviewWithContextUserControl userControl)
		{
			base.InitializeUserControl(properties, userControl);

			// The base fills the common preview settings, and this line adds the content-context
			// name.
			userControl.SelectedContentContextName = GetPropertyValue(properties, PropertySelectedContentContextName);
		}

		public override List<IProperty> StopEdit()
		{
			List<IProperty> properties = new List<IProperty>();
			GetPropertiesFromUserControl(_userControl, properties);
			// Drops the editor so the next edit starts from a new StartEdit.
			_userControl = null;
			return properties;
		}

		private void GetPropertiesFromUserControl(ReadyMadePreviewWithContextUserControl userControl, List<IProperty> properties)
		{
			base.GetPropertiesFromUserControl(userControl, properties);
			// Stores the edited content-context name with the base properties in the list that
			// StopEdit returns.
			properties.Add(new PropertyClass(PropertySelectedContentContextName, userControl.SelectedContentContextName));
		}
	}
}
