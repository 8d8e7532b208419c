/*
 * A list button type in which each button shows one song title from the play list. The title comes
 * from a page of the list chosen by the play list's scroll level. Buttons without a song are made
 * unselectable. The currently playing song is drawn with the selected border and background
 * colors. Those colors are read once from plugin properties and cached on the shared document.
 * Clicking a button runs MusicPlayerListClickCommand by default.
 */
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
	class MusicPlayerPlayListButtonType:MultiStateButtonType<MusicPlayerDocument>
	{

		public static string ButtonTypeID { get { return "{D5C1C907-6ABD-413c-8670-5255EA652D0E}"; } }
		
		public MusicPlayerPlayListButtonType()
			:base(ButtonTypeID, MusicPlayerResources.MusicPlayerPlayListButtonName, MusicPlayerResources.MusicPlayerPlayListButtonInfo,
			MusicPlayerResources.ButtonGroupName, MusicPlayerResources.ButtonTypePlayListSubGroupName)
		{
			IsList = true;
			DefaultCommands = new List<string>(new string[] {MusicPlayerListClickCommand.CommandID});
		}

		protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
		{
			// Without a plugin there is no display document, so the button is left unchanged.
			if(Plugin == null)
				return;

			Display display = Plugin.DisplayDocument.Display;

			DisplayButton displayButton = display.GetButtonFromID(buttonID);
			if(displayButton != null)
			{
				// Lists per page is the highest list index of this type on the page plus one. For
				// example, a highest index of 4 gives 5 per page. Scroll level 2 then starts at
				// 10, so a button with ListIndex 3 shows song 13.
				int listsPerPage = display.ActivePage.GetHighestListIndexByType(ID)+1;
				int listIndex = (Document.PlayListViewHandler.PlayListScrollLevel)*(listsPerPage);

				int playListIndex = listIndex + displayButton.ButtonType.ListIndex;
				displayButton.TextObject.Text = Document.PlayListViewHandler.GetSongTitleAtIndex(playListIndex);
			}
		}

		protected override void OnBeforeUpdateButton(DisplayButton button)
		{
			// The colors are parsed only while the flag is false. The plugin's Notify clears the
			// flag on settings, color or plugin updates, so the next update rereads them.
			if(!Document.PlayListColorInitialized)
			{
				string selectedBorderColor = GetPluginPropertyValue(PropertyPlayListSelectedBorderColor.PluginPropertyID, button);
				string selectedBGColor = GetPluginPropertyValue(PropertyPlayListSelectedBGColor.PluginPropertyID, button);
				Document.PlayListSelectedBorderColor = Convert.ToInt32( selectedBorderColor);
				Document.PlayListSelectedBGColor = Convert.ToInt32( selectedBGColor);
				Document.SelectedBorderThicness = Convert.ToInt32( GetPluginPropertyValue(PropertySelectedBorderThicness.PluginPropertyID, button));
				Document.PlayListColorInitialized = true;
			}

		}


		protected override ButtonAttributes GetAttributes(int index)
		{
			ButtonAttributes attributes = new ButtonAttributes();
			
			// With an empty play list, every button is made unselectable before any index is
			// computed.
			if(Document.PlayListViewHandler.GetPlayListCount() == 0)
			{
				attributes.Selectable = Tristate.False;
				return attributes;
			}
			
			Page activePage = Document.DisplayDocument.Display.ActivePage;

			int listsPerPage = activePage.GetHighestListIndexByType(ID)+1;
			int listIndex = (Document.PlayListViewHandler.PlayListScrollLevel)*(listsPerPage);
			int playListIndex = listIndex + index;

			// An empty title marks an index with no song, such as buttons on a page past the end
			// of the list. Those buttons are made unselectable.
			if(Document.PlayListViewHandler.GetSongTitleAtIndex(playListIndex).Equals(""))
			{
				attributes.Selectable = Tristate.False;
				return attributes;
			}

			// Only the button whose computed index equals the current song index gets the cached
			// selected colors and border thickness. All other buttons keep default attributes.
			if(playListIndex == Document.PlayListViewHandler.GetCurrentSongIndex())
			{
				attributes.BorderColor = Document.PlayListSelectedBorderColor;
				attributes.BorderThickness = Document.SelectedBorderThicness;
				attributes.BGColor = Document.PlayListSelectedBGColor;
			}


			return attributes;
		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			if (Document != null && Document.DisplayDocument != null)
			{
				DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
				if (button != null)
				{
					string text = MusicPlayerResources.PlayListItem;
					// The resource text's "%1%" is replaced by a 1-based number. A button with
					// ListIndex 0 shows "1" in the setup view.
					int number = button.ButtonType.ListIndex + 1;
					text = text.Replace("%1%", number.ToString());
					button.FixedSetupViewText = text;
					button.LockNormalText = true;
				}
			}

		}



	}
}
