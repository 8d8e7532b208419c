/*
 * Turns each button of this list type into one row of the document's file list, picked by the
 * button's list index. When the document raises OnUpdate, every button of this type is refreshed
 * through the host's button type handler. OnBeforeUpdateButton captures the current selection,
 * IsSelectedItem compares a row against it, and GetSelectedItemButtonAttributes gives the selected
 * row its look. Buttons whose index has no entry are hidden.
 */
using System.Collections.Generic;

using LanriNia.Communicator.FileChooserPopup.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using System.Drawing;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.FileChooserPopup
{
	internal class FileItemButtonType : SelectableListButtonTypeClass<FileChooserDocument>
	{
		internal FileItemButtonType(FileChooserDocument document) : base(buttonID, Resources.FileItemButtonTypeName, Resources.FileItemButtonTypeDescription, Resources.GroupName, Resources.Files)
		{
			IsList = true;
			Document = document;
			// Every document change repaints all buttons of this type through Update.
			Document.OnUpdate += Update;
			// A press on one of these buttons runs the file item selected command by default.
			DefaultCommands = new List<string> { FileItemSelectedCommand.commandID };
		}

		private void Update()
		{
            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(buttonID);
		}

		/// <summary>
		/// Folders and missing entries are never shown as selected. A file matches only if it is
		/// the very same FileItem instance the document holds as current; an equal path is not
		/// enough.
		/// </summary>
		protected override bool IsSelectedItem(int buttonListIndex)
		{
			FileItem file = Document.GetFileItemListEntry(buttonListIndex);
			if (file == null || _fileForIsSelected == null) return false;
			if (file.IsFolder()) return false;
			_fileForIsSelected = Document.CurrentFileItemSelected;
			return object.ReferenceEquals(file, _fileForIsSelected);
		}

		protected override ButtonAttributes GetSelectedItemButtonAttributes(IDisplayButton button, List<IProperty> properties)
		{
			ButtonAttributes ba = new ButtonAttributes(button);
			ba.BGColor = FastColorTranslator.ToWin32(Color.DarkGray);
			return ba;
		}

		/// <summary>
		/// A null button clears the captured selection, so IsSelectedItem returns false during that
		/// update.
		/// </summary>
		protected override void OnBeforeUpdateButton(DisplayButton button)
		{
			if (button != null)
				_fileForIsSelected = Document.CurrentFileItemSelected;
			else _fileForIsSelected = null;
		}

		/// <summary>
		/// Hides a button whose index has no entry and shows it again once an entry exists. For
		/// example, index 7 is hidden in a folder of 5 items.
		/// </summary>
		protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
		{
			if (Document != null && Plugin.DisplayDocument != null)
			{
				DisplayDocument display = Plugin.DisplayDocument;
                DisplayButton button = display.Display.GetButtonFromID(buttonID);
				if (button != null)
				{
                    int index = button.ButtonType.ListIndex;
					FileItem file = Document.GetFileItemListEntry(index);
                    if (file == null)
                    {
                        button.Visible = false;
                        return;
                    }
                    button.Visible = true;
				}
			}
		}

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.LockNormalText = true;
                // The number is shown 1-based, so ListIndex 0 reads as the setup text followed by
                // " 1".
                int index = button.ButtonType.ListIndex + 1;
                button.FixedSetupViewText = Resources.FileItemButtonTypeSetupViewText + " " + index;
            }
        }

		FileItem _fileForIsSelected = null;

        internal const string buttonID = "{8CB45D41-D743-4689-B623-BBCED8E63B4A}";
	}
}
