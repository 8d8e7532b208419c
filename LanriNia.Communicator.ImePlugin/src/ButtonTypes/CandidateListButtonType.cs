/*
 * Drives the candidate-list buttons of a display, where each button of this type on the active
 * page shows one candidate offset by the current scroll level. Before a button updates, the
 * selected-candidate colours are read once from plugin properties into the shared document.
 * GetAttributes then uses those colours to mark the selected candidate and makes empty slots
 * unselectable. UpdateButtonAfterSelection writes the candidate text, and UpdateButtonSetupView
 * labels each button by its 1-based list position.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.ImePlugin.ButtonTypes
{
    class CandidateListButtonType : MultiStateButtonType<ImePlugin>
    {
        public static string ButtonTypeID
        {
            get
            {
                return "{9B09A68D-932D-4cb1-8895-0BFE7D639160}";
            }
        }

        public CandidateListButtonType()
            : base(CandidateListButtonType.ButtonTypeID,
                   Properties.Resources.CandidateListByttonTypeName,
                   Properties.Resources.CandidateListByttonTypeDescription,
                   Properties.Resources.ImePluginName,
                   Properties.Resources.General)
        {          
            this.IsList = true;
            // A new button of this type has one default command, the command ID of
            // SelectCandidateAction.
            this.DefaultCommands = new List<string>();
            this.DefaultCommands.Add(Actions.SelectCandidateAction.CommandID);
        }     

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (null != button)
            {
                // count is the number of candidate buttons on the active page if list indexes run
                // from 0 without gaps, so one scroll level advances a full page. Example: five
                // buttons with indexes 0 to 4 at scroll level 2 give button 3 the index 3 + 2 * 5
                // = 13.
                int count = this.Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(CandidateListButtonType.ButtonTypeID) + 1;
                int index = button.ButtonType.ListIndex + this.Document.ScrollHelper.CandidateListScrollLevel * count;
                button.TextObject.Text = this.Document.ScrollHelper.GetCandidateAt(index);
            }            
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            ButtonAttributes result = new ButtonAttributes();
            // This uses the same page arithmetic as UpdateButtonAfterSelection, keyed by this.ID.
            // Candidates come from ImeHandler here but from ScrollHelper there, so both must
            // number candidates the same way.
            int count = this.Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(this.ID) + 1;
            int scrollIndex = this.Document.ScrollHelper.CandidateListScrollLevel * count;
            int candidateIndex = scrollIndex + index;

            // Only the button whose computed index equals the selected candidate gets the
            // highlight colours; the others keep default attributes.
            if (this.Document.ImeHandler.GetSelectedCandidateIndex() == candidateIndex)
            {
                result.BorderColor = this.Document.SelectedBorderColor;
                result.BGColor = this.Document.SelectedBackGroundColor;
            }

            // A slot whose candidate is the empty string cannot be selected.
            if (this.Document.ImeHandler.GetCandidateAt(candidateIndex) == string.Empty)
            {
                result.Selectable = Utilities.Tristate.False;
            }
            return result;
        }

        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            // IsInitialized is kept on the shared document, so the colours are loaded from
            // whichever button updates first and later buttons skip this block. Convert.ToInt32
            // returns 0 for a null string and throws FormatException for non-numeric text.
            if (!this.Document.IsInitialized)
            {
                // Get the stored properties
                string pluginProp = this.GetPluginPropertyValue(PluginProperties.CandidateListSelectedBackgroundColor.PluginPropertyID, button);
                this.Document.SelectedBackGroundColor = Convert.ToInt32(pluginProp);

                pluginProp = this.GetPluginPropertyValue(PluginProperties.CandidateListSelectedBorderColor.PluginPropertyID, button);
                this.Document.SelectedBorderColor = Convert.ToInt32(pluginProp);

                this.Document.IsInitialized = true;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (null != button)
            {
                string text = Properties.Resources.CandidateListByttonTypeSetupViewText;
                // ListIndex is zero-based, so the first button shows 1 in place of %1%, the second
                // 2, and so on.
                int index = button.ButtonType.ListIndex + 1;
                text = text.Replace("%1%", index.ToString());
                button.FixedSetupViewText = text;
                button.LockNormalText = true;
            }
        }
    }
}
