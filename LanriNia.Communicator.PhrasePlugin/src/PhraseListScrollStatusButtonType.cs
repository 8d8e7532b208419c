/*
 * Shows which range of phrase lists the list buttons are displaying, as the first number, a dash,
 * the last number, the OF resource and the total. When the user has no lists, a fixed text is
 * shown instead. The range comes from the shared handler's list scroll level and the number of
 * phrase list buttons on the active page, matching the mapping PhraseListButtonType uses.
 */
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PhrasePlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PhrasePlugin
{
    internal class PhraseListScrollStatusButtonType : PluginButtonTypeClass<PhrasePlugin>
	{
        public static string ButtonTypeID
        {
            get { return @"{DD092FD0-7B0B-47d5-A8B3-387BB9559DC3}"; }
        }

        public PhraseListScrollStatusButtonType()
            : base(ButtonTypeID, PhraseRes.PHRASE_LIST_SCROLL_STATUS, PhraseRes.PHRASE_LIST_SCROLL_STATUS_DESCRIPTION, PhraseRes.PHRASES, PhraseRes.PhraseLists)
		{
		}

		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			DisplayDocument displayDocument = Document.DisplayDocument;

			DisplayButton button = displayDocument.Display.GetButtonFromID(buttonID);

            if (!Document.Handler.IsInitialized)
            {
                Document.Handler.Initialize();
            }

			if (button != null)
			{
				User user = displayDocument.Application.ActiveUser;
				UserTools userTools = user.UserTools;
				PhraseListCollection phraseLists = userTools.PhraseListCollection;

				int buttonCount = displayDocument.Display.ActivePage.GetButtonCountByType(PhraseListButtonType.ButtonTypeID);

				int scrollLevel = Document.Handler.PhraseListScrollLevel;
				
				// One-based range of the current page, clamped to the total. Level 1 with 4
				// buttons and 6 lists gives from 5 and to 8, which is cut to 6, so the button
				// shows 5-6 of 6.
				int from = (scrollLevel * buttonCount) + 1;
				int to = from + buttonCount - 1; 

			    if (phraseLists.Count > 0)
				{
					if (to > phraseLists.Count)
					{
						to = phraseLists.Count;
					}

					button.TextObject.Text = string.Concat(from, "-", to, " ", PhraseRes.OF, " ", phraseLists.Count);
				}
				else
				{
                    button.TextObject.Text = PhraseRes.EMPTY_SCROLL_BUTTON_TEXT;
				}
			}
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                // The setup view shows a fixed resource text instead of a live range.
                button.FixedSetupViewText = PhraseRes.SETUP_VIEW_SCROLL_BUTTON_TEXT;
                button.LockNormalText = true;
            }
        }
    }
}
