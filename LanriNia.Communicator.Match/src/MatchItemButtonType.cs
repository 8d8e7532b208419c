/*
 * Button type for the match item buttons, which are kept in a list by index. The first
 * UpdateButton call on a page reads the game settings from that button's plugin properties, stores
 * them on the document and starts a game sized to the highest list index plus one; every call then
 * registers its button at its list index. Once setup has failed, calls do nothing until the
 * document's failure flag is cleared. UpdateButtonSetupView labels each button with a pair number
 * and an item number derived from its index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Match.Properties;
using LanriNia.Communicator.PluginUtilities;

using VSCommunicatorLib;

using System.IO;

using LanriNia.Communicator.Utilities;


namespace LanriNia.Communicator.Match
{
	class MatchItemButtonType : PluginButtonTypeClass<MatchDocument>
	{
		/// <summary>
		/// Default back picture, created on first use and then reused.
		/// </summary>
		private TempFile _defPicture;

		/// <summary>
		/// Also used to find the highest list index of this type on the active page.
		/// </summary>
		public static string ButtonTypeID
		{
			get{return "{F1E5C59A-1322-43b5-BEBE-24B4F420127A}"; }
		}

        public MatchItemButtonType()
            : base(ButtonTypeID, MatchResources.MatchItem, MatchResources.MatchItemDescription, MatchResources.MatchMainGroupName, MatchResources.Match)
        {
			IsList = true;

			DefaultCommands = new List<string>();

			DefaultCommands.Add(SelectMatchItemCommand.CommandID);

			Level = 1;
		}


        /// <summary>
        /// Method is called by the communicator to update the button look and function.
        /// </summary>
        /// <param name="buttonID">The button identifier in the document.</param>
        /// <param name="properties">The list of properties for the button and the command.</param>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
			if (_defPicture == null)
			{
				_defPicture = new TempFile(MatchResources.Viking_Card, "Viking_card.gif");
			}

			DisplayDocument doc = Document.DisplayDocument;

			DisplayButton button = doc.Display.GetButtonFromID(buttonID);

			if ( Document.InitializeFailed == false )
			{
				if ( Document.IsInitialized == false )
                {

                    PluginProperties p = new PluginProperties();

					// Only the exact string "True" turns GameType on; any other value, including
					// "true", leaves it off.
					string strGameType = GetPluginPropertyValue("{058B7331-BCD9-4954-BB6D-CBC1B0C39078}", button);

					if( strGameType.Equals("True") )
					{
						p.GameType = true;
					}
					else
					{
						p.GameType = false;
					}
                    p.VictoryPage = GetPluginPropertyValue("{E49F341F-D5C2-4ae5-ABCD-67B0F447983C}", button);
                    p.VictoryPopupPage = GetPluginPropertyValue("{CB5C266B-707C-40ed-9E38-EF0F28194CC0}", button);

					string strSleepTime = GetPluginPropertyValue("{195E1C15-4D6F-4f28-85AC-67FE9B7E232E}", button);

                    // Convert.ToInt32 throws FormatException for text that is not a whole number,
                    // and the exception leaves UpdateButton.
                    p.SleepTime = Convert.ToInt32(strSleepTime);

					string	strBackBackGroundColor = GetPluginPropertyValue("{3469B41D-0680-4496-AC8B-E66D0F0DD137}", button);

                    p.BackBackGroundColor = Convert.ToInt32(strBackBackGroundColor);

					p.BackFrontColor = Convert.ToInt32(GetPluginPropertyValue("{FBAEF28B-9440-4cba-B8D2-B6BE3521B2BB}", button));

					p.BackFontSize = Convert.ToInt32(GetPluginPropertyValue("{25118CF8-87A4-4a43-A514-64DC48531ACB}", button));

					p.BackFont = GetPluginPropertyValue("{3B42DEDC-276F-4261-A15E-9285BFEBEBC6}", button);

					p.BackPicture = GetPluginPropertyValue("{20BD08D1-3541-41d4-9A05-DBA281CABEDD}", button);

					p.BackText = GetPluginPropertyValue("{032D36B0-E24F-459f-8135-EC410E6EB47E}", button);

                    // A -1 in these three settings makes the board fall back to each card's own
                    // colour or thickness.
                    p.SelectedBackGroundColor = Convert.ToInt32(GetPluginPropertyValue("{E2968983-E6E1-4748-9A74-3BEE91E6F784}", button));

                    p.SelectedBorderColor = Convert.ToInt32(GetPluginPropertyValue("{45E23EAA-3539-41b5-8265-4189291ABB0E}", button));

                    p.SelectedBorderThicness = Convert.ToInt32(GetPluginPropertyValue("{586F794B-44BF-438e-AABC-68A74BFFFAE8}", button));

                    // With neither a back picture nor back text the card back would be empty, so
                    // the built-in picture is used.
                    if (p.BackPicture.Equals("") && p.BackText.Equals(""))
                    {
                        p.BackPicture = _defPicture.Path;
                    }

                    Document.PluginProperties = p;


                    // List indexes start at 0, so a highest index of 7 gives 8 buttons; an odd
                    // count makes InitializeGame throw.
                    Document.InitializeGame(doc.Display.ActivePage.GetHighestListIndexByType(ButtonTypeID) + 1);
				}

                // Checked again because InitializeGame may have just run; every button, including
                // the one that triggered setup, registers here.
                if ( Document.IsInitialized == true )
                {
					Document.RegisterBoardButton(buttonID, button.ButtonType.ListIndex);
                }
			}
        }

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton thisButton = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            int listIndex = thisButton.ButtonType.ListIndex;
            // Numbers buttons in consecutive pairs starting from 1: list index 5 gives pair 3,
            // item 2, and index 0 gives pair 1, item 1.
            int firstIndex = listIndex / 2 + 1;
            int secondIndex = (listIndex % 2) + 1;

			thisButton.FixedSetupViewText = MatchResources.Pair + " " + firstIndex + ", " + MatchResources.Item + " " + secondIndex;
        }
	}
}
