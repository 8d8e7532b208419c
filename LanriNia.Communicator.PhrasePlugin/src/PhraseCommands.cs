/*
 * Defines the phrase plugin's commands and button types for scrolling, selecting and showing
 * phrase lists and phrases. Commands change state kept on Document.Handler: the selected list, the
 * selected phrase and the two scroll levels. They then ask the application's ButtonTypeHandler to
 * refresh every button of the affected types, whose UpdateButton methods read that state back to
 * set their text. Settings are kept as string properties: ShowDialog rewrites the property list
 * from a dialog, and Execute and GetDetails read the values back, with a default when a key is
 * missing. A button's position on a page becomes a list index by adding scroll level times the
 * number of buttons of that type on the active page.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using ScriptCommand = LanriNia.Communicator.PluginBase.ScriptCommand;
using LanriNia.Communicator.PluginUtilities.Forms;
using System.Windows.Forms;
using LanriNia.Communicator.PhrasePlugin.Dialogs;
using VSCommunicatorLib;
using LanriNia.Communicator.Desktop;
using LanriNia.Communicator.PhrasePlugin.Properties;


namespace LanriNia.Communicator.PhrasePlugin
{
    #region CLASS ScrollPhraseCommand

    /// <summary>
    /// Command that moves the phrase view of the selected list one scroll step up or down, then
    /// refreshes the buttons that show phrases or the phrase scroll position.
    /// </summary>
    public class ScrollPhraseCommand : PluginCommandClass<PhrasePlugin>
    {
        #region PROPERTIES

        /// <summary>
        /// GUID passed to the base constructor as this command's identity; other code refers to the
        /// command through this constant.
        /// </summary>
        public const string CommandID = "{B3DB1ECD-8457-4ec6-BDCD-F6DE879E709C}";

        /// <summary>
        /// Property key under which the chosen direction is saved, as the integer value of
        /// ScrollDirection written as a string.
        /// </summary>
        public const string PROP_PHRASE_SCROLL_DIRECTION = "PhraseScrollDirection";
        
        #endregion

        #region CONSTRUCTORS

        public ScrollPhraseCommand() :
            base
            (
                CommandID,
                PhraseRes.SCROLL_PHRASE,
                PhraseRes.SCROLL_PHRASE_DESCRIPTION, 
                PhraseRes.PHRASES,
                PhraseRes.PhraseListCategory
            )
        {
            // Marks the command as having a settings dialog; ShowDialog below supplies it.
            HasDialog = true;
        }
        #endregion

        #region FUNCTIONS

        public override void Execute(List<IProperty> properties)
        {
            // A missing property falls back to Down; any stored value other than Down scrolls up.
            int direction = GetPropertyValue(properties, PROP_PHRASE_SCROLL_DIRECTION, (int)ScrollDirection.Down);

            //
            // Let the handler do the scrolling
            //
            if (direction == (int)ScrollDirection.Down)
            {
                Document.Handler.ScrollPhraseDown();
            }
            else
            {
                Document.Handler.ScrollPhraseUp();
            }

            // 
            // Get the buttonType handler 
            //
            ButtonTypeHandler handler = Document.DisplayDocument.Application.Tools.ButtonTypeHandler;

            //
            // We need to update all buttons of this type
            //
            handler.UpdateButtonsByType(PhraseScrollStatusButtonType.ButtonTypeID);
            // Only the phrase scroll level changed, so the phrase-list buttons are left alone; the
            // status buttons and phrase buttons are refreshed so they show the new page of
            // phrases.
            handler.UpdateButtonsByType(PhraseButtonType.ButtonTypeID);

        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            VerticalScrollDirectionDialog dlg = new VerticalScrollDirectionDialog(Name);
            // The dialog starts on the saved direction, or Down when none is stored.
            dlg.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, PROP_PHRASE_SCROLL_DIRECTION, (int)ScrollDirection.Down);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Clearing first leaves exactly one direction property, so a stale value cannot
                // linger; choosing Up stores the integer value of ScrollDirection.Up as a string.
                properties.Clear();
                properties.Add(new PropertyClass(PROP_PHRASE_SCROLL_DIRECTION, ((int)dlg.ScrollDirection).ToString()));
                // true tells the caller the properties were replaced; Cancel returns false and
                // leaves the list as it was.
                return true;
            }
            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            ScrollDirection direction = (ScrollDirection)GetPropertyValue(properties, PROP_PHRASE_SCROLL_DIRECTION, (int)ScrollDirection.Down);

            switch (direction)
            {
                case ScrollDirection.Down:
                    return PhraseRes.DOWN;
                case ScrollDirection.Up:
                    return PhraseRes.UP;
            }

            // A stored integer that matches neither enum member yields an empty detail string.
            return string.Empty;
        }

        #endregion
    }

    #endregion


    #region CLASS SelectedPhraseButtonType

    /// <summary>
    /// Button type whose text always shows the currently selected phrase of the selected list, or
    /// nothing when there is none.
    /// </summary>
    class SelectedPhraseButtonType : PluginButtonTypeClass<PhrasePlugin>
    {
        #region PROPERTIES

        public static string ButtonTypeID
        {
            // Fixed GUID used both by the base constructor and by commands that call
            // UpdateButtonsByType to refresh buttons of this type.
            get { return "{080C8527-4EB4-4100-AF5C-A90F82FCE214}"; }
        }

        #endregion

        #region CONSTRUCTORS

        public SelectedPhraseButtonType() : 
            base
            (
                ButtonTypeID,
                PhraseRes.SELECTED_PHRASE, 
                PhraseRes.SELECTED_PHRASE_DESCRIPTION,
                PhraseRes.PHRASES,
                PhraseRes.PHRASES
            )
        {

        }
        #endregion 

        #region FUNCTIONS

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            //
            // Get the actual button
            //
            DisplayButton btn = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            //
            // Initialize the phrase handler
            //
            if (!Document.Handler.IsInitialized)
            {
                // The handler is initialized lazily on first use, so a button can be drawn before
                // any command has run; this happens even when the button lookup returned null.
                Document.Handler.Initialize();
            }

            if (btn != null)
            {
                PhraseList list = Document.Handler.GetSelectedPhraseList();
                // The selected phrase is narrowed to short here, and the bounds check below is
                // done on that short value.
                short index = (short)Document.Handler.SelectedPhrase;

                // A missing list or an index outside the list blanks the text; for example, index
                // 5 in a five-phrase list (valid 0 to 4) gives an empty button.
                if (list != null && index >= 0 && index < list.Count)
                {
                    btn.TextObject.Text = list.GetAt(index);
                }
                else
                {
                    btn.TextObject.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// In setup view the button shows a fixed label instead of phrase text, and its normal text
        /// is locked because UpdateButton overwrites it at run time.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            // Check we are valid
            if (Document != null && Document.DisplayDocument != null)
            {
                // Get the actual button
                DisplayButton btn = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
                // An unknown button ID returns null and is skipped without error.
                if (btn != null)
                {
                    // Set the correct button text on the setup view
                    btn.FixedSetupViewText = PhraseRes.SELECTED_PHRASE;

                    // Lets lock the normal text so the user can not change it
                    btn.LockNormalText = true;
                }
            }
        }
        #endregion
    }

    #endregion

    #region CLASS SelectedPhraseListButtonType

    /// <summary>
    /// Button type whose text shows the name of the currently selected phrase list, or nothing when
    /// no list is selected.
    /// </summary>
    class SelectedPhraseListButtonType : PluginButtonTypeClass<PhrasePlugin>
    {
        #region PROPERTIES

        public static string ButtonTypeID
        {
            // GUID that SelectRememberedPhraseCommand and SelectPhraseListCommand use to refresh
            // these buttons.
            get { return "{789C7641-A01D-4269-AE2B-B47C7AD837A3}"; }
        }

        #endregion

        #region CONSTRUCTORS

        public SelectedPhraseListButtonType() : 
            base
            (
                ButtonTypeID,
                PhraseRes.SELECTED_PHRASE_LIST, 
                PhraseRes.SELECTED_PHRASE_LIST_DESCRIPTION,
                PhraseRes.PHRASES,
                PhraseRes.PhraseLists
            )
        {

        }
        #endregion 

        #region FUNCTIONS

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            //
            // Get the actual button
            //
            DisplayButton btn = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            //
            // Initialize the phrase handler
            //
            if (!Document.Handler.IsInitialized)
            {
                // Same lazy initialization as the selected-phrase button, so whichever button is
                // drawn first prepares the handler.
                Document.Handler.Initialize();
            }

            if (btn != null)
            {
                PhraseList list = Document.Handler.GetSelectedPhraseList();
                if (list != null)
                {
                    // Only the list's name is shown; its phrases are shown by other button types.
                    btn.TextObject.Text = list.Name;
                }
                else
                {
                    btn.TextObject.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Setup view shows a fixed list-name label and locks the text so it is not edited by hand.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            // Check we are valid
            if (Document != null && Document.DisplayDocument != null)
            {
                // Get the actual button
                DisplayButton btn = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
                if (btn != null)
                {
                    // Set the correct button text on the setup view
                    btn.FixedSetupViewText = PhraseRes.SELECTED_PHRASE_LIST_NAME;

                    // Lets lock the normal text so the user can not change it
                    btn.LockNormalText = true;
                }
            }
        }
        #endregion
    }

    #endregion

    #region CLASS SelectRememberedPhraseCommand

    /// <summary>
    /// This commands remembered and selects a phrase that a user has spoken or typed in.
    /// </summary>
    class SelectRememberedPhraseCommand : PluginCommandClass<PhrasePlugin>
    {
        #region PROPERTIES

        /// <summary>
        /// GUID identifying this command to the base class.
        /// </summary>
        public const string CommandID = "{5ABE4B99-8370-4a50-B55C-1443A89D4586}";

        #endregion

        #region CONSTRUCTORS

        public SelectRememberedPhraseCommand() :
            base
            (
                CommandID,
                PhraseRes.SELECT_REMEMBERED_PHRASE,
                PhraseRes.SELECT_REMEMBERED_PHRASE_DESCRIPTION, 
                PhraseRes.PHRASES,
                PhraseRes.PhraseListCategory
            )
        {
        }
        #endregion

        #region FUNCTIONS

        public override void Execute(List<IProperty> properties)
        {
            // The handler chooses which list and phrase become selected; the command only triggers
            // it and redraws.
            Document.Handler.SelectRememberedPhrase();

            // 
            // Get the buttonType handler 
            //
            ButtonTypeHandler handler = Document.DisplayDocument.Application.Tools.ButtonTypeHandler;

            //
            // We need to update all buttons of this type
            //
            handler.UpdateButtonsByType(PhraseListButtonType.ButtonTypeID);
            handler.UpdateButtonsByType(PhraseButtonType.ButtonTypeID);
            handler.UpdateButtonsByType(SelectedPhraseListButtonType.ButtonTypeID);
            // Both the list and the phrase selection can change, so all four list and phrase
            // button types are refreshed, including the two that show the current selection.
            handler.UpdateButtonsByType(SelectedPhraseButtonType.ButtonTypeID);
        }
        #endregion
    }

    #endregion





    #region CLASS SendPhraseButtonTemplate

    /// <summary>
    /// Button template that creates a phrase button
    /// with a press key command attached.
    /// </summary>
    class SendPhraseButtonTemplate : PluginButtonTemplate
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Constructor.
        /// </summary>
        internal SendPhraseButtonTemplate() :
            base
            (
                PhraseRes.SendPhraseButtonTemplateName,
                PhraseRes.SendPhraseButtonTemplateDescription,
                PhraseRes.SendPhraseButtonTemplateGroup

            )
        {
            // Define the button type
            ScriptButtonType buttonType = new ScriptButtonType();

            // This ID specifies that this template uses the phrase button type.
            buttonType.ID = PhraseButtonType.ButtonTypeID;
            // Buttons made from this template get the phrase button type, so they take part in
            // phrase scrolling and numbering.
            ButtonType = buttonType;

            // 
            // Commands in this template.
            // 
            ScriptCommand command = new ScriptCommand();
            // The template attaches a single command, identified by PressKeyCommand's ID.
            command.ID = PressKeyCommand.CommandID;
            // Commands belongs to the base template; the command added here is created with every
            // button made from the template.
            Commands.Add(command);
        }
        #endregion
    }
    #endregion

    #region CLASS ScrollPhraseListCommand

    /// <summary>
    /// Command that moves the phrase-list view one scroll step up or down, then refreshes the list
    /// buttons and the list scroll status.
    /// </summary>
    public class ScrollPhraseListCommand : PluginCommandClass<PhrasePlugin>
    {
        #region PROPERTIES

        public const string CommandID = "{A5468DB7-F06A-4f25-ABD4-6AE233506519}";

        /// <summary>
        /// Key separate from the phrase-scroll key, so the two commands' saved directions never
        /// mix; the value is ScrollDirection's integer as a string.
        /// </summary>
        public const string DIR_PROP = "PhraseListScrollDirection";
        #endregion

        #region CONSTRUCTORS

        public ScrollPhraseListCommand() :
            base
            (
                CommandID,
                PhraseRes.SCROLL_PHRASE_LIST,
                PhraseRes.SCROLL_PHRASE_LIST_DESCRIPTION, 
                PhraseRes.PHRASES,
                PhraseRes.PhraseLists
            )
        {
            // Enables the direction dialog implemented in ShowDialog.
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // Defaults to Down when the property is absent; any value other than Down scrolls up.
            int direction = GetPropertyValue(properties, DIR_PROP, (int)ScrollDirection.Down);

            //
            // Let the handler do the scrolling
            //
            if (direction == (int)ScrollDirection.Down)
            {
                Document.Handler.ScrollPhraseListDown();
            }
            else
            {
                Document.Handler.ScrollPhraseListUp();
            }

            // 
            // Get the buttonType handler 
            //
            ButtonTypeHandler handler = Document.DisplayDocument.Application.Tools.ButtonTypeHandler;

            //
            // We need to update all buttons of this type
            //
            handler.UpdateButtonsByType(PhraseListScrollStatusButtonType.ButtonTypeID);
            // Only list-related buttons are redrawn; phrase buttons keep showing the selected
            // list, which scrolling does not change.
            handler.UpdateButtonsByType(PhraseListButtonType.ButtonTypeID);
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            VerticalScrollDirectionDialog dlg = new VerticalScrollDirectionDialog(Name);
            // Reuses the same direction dialog as phrase scrolling, preloaded with the saved value
            // or Down.
            dlg.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, DIR_PROP, (int)ScrollDirection.Down);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Replaces the whole property list with the single direction entry.
                properties.Clear();
                properties.Add(new PropertyClass(DIR_PROP, ((int)dlg.ScrollDirection).ToString()));
                return true;
            }
            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            ScrollDirection direction = (ScrollDirection)GetPropertyValue(properties, DIR_PROP, (int)ScrollDirection.Down);

            switch (direction)
            {
                case ScrollDirection.Down:
                    return PhraseRes.DOWN;
                case ScrollDirection.Up:
                    return PhraseRes.UP;
            }

            // Unrecognized stored values give an empty detail string.
            return string.Empty;
        }

        #endregion
    }

    #endregion

    #region CLASS SelectPhraseCommand

    /// <summary>
    /// Command that selects the phrase shown on the pressed phrase button and redraws the
    /// phrase-related buttons.
    /// </summary>
    class SelectPhraseCommand : PluginCommandClass<PhrasePlugin>
    {
        #region PROPERTIES

        public const string CommandID = "{1BC67AE9-D4E7-403f-BD05-99BB3449128A}";

        #endregion

        #region CONSTRUCTORS

        public SelectPhraseCommand() :
            base
            (
                CommandID,
                PhraseRes.SELECT_PHRASE,
                PhraseRes.SELECT_PHRASE_DESCRIPTION,
                PhraseRes.PHRASES,
                PhraseRes.PhraseListCategory
            )
        {
            // Marks the command as tied to a button; Execute reads the pressed button to know
            // which phrase was chosen.
            ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            DisplayDocument displayDoc = Document.DisplayDocument;
            DisplayButton pressedButton = displayDoc.PressedButton;
            if (pressedButton == null)
            {
                // Without a pressed button there is no position to turn into a phrase index, so
                // nothing changes.
                return;
            }

            // Counts phrase buttons on the active page, which is how many phrases one scroll level
            // moves past.
            int scrollableButtonCount = displayDoc.Display.ActivePage.GetButtonCountByType(PhraseButtonType.ButtonTypeID);
            int scrollStep = Document.Handler.PhraseScrollLevel * scrollableButtonCount;
            // Example: four phrase buttons, scroll level 2 and a button with ListIndex 1 give 2 ×
            // 4 + 1 = 9, the tenth phrase of the list.
            int phraseIndex = pressedButton.ButtonType.ListIndex + scrollStep;

            // Check that the index is valid
            if (Document.Handler.IsPhraseIndexValid(phraseIndex))
            {
                // Set the selected phrase
                Document.Handler.SelectedPhrase = phraseIndex;
                
                // Get the buttonType handler 
                ButtonTypeHandler handler = Document.DisplayDocument.Application.Tools.ButtonTypeHandler;

                //
                // We need to update all buttons of this type
                //
                handler.UpdateButtonsByType(PhraseButtonType.ButtonTypeID);
                handler.UpdateButtonsByType(PhraseScrollStatusButtonType.ButtonTypeID);
                // Redraws phrase buttons, the phrase scroll status and the selected-phrase
                // display; list buttons are unaffected.
                handler.UpdateButtonsByType(SelectedPhraseButtonType.ButtonTypeID);
            }
        }
        #endregion
    }

    #endregion

    #region CLASS SelectPhraseListCommand

    /// <summary>
    /// Command that selects a phrase list, either from the pressed list button or by a fixed name
    /// saved in setup, then resets phrase scrolling and redraws.
    /// </summary>
    class SelectPhraseListCommand : PluginCommandClass<PhrasePlugin>
    {
        #region PROPERTIES

        public const string CommandID = "{288234CE-381D-4ab4-B6BA-BCA7FF630849}";

        /// <summary>
        /// Boolean property; true (the default) means take the list from the pressed button, false
        /// means use PHRASE_LIST_NAME.
        /// </summary>
        public const string SELECT_TARGET = "SelectTarget";

        /// <summary>
        /// Name of the list to select when SELECT_TARGET is false.
        /// </summary>
        public const string PHRASE_LIST_NAME = "PhraseListName";
        #endregion

        #region CONSTRUCTORS

        public SelectPhraseListCommand() :
            base
            (
                CommandID,
                PhraseRes.SELECT_PHRASE_LIST,
                PhraseRes.SELECT_PHRASE_LIST_DESCRIPTION,
                PhraseRes.PHRASES,
                PhraseRes.PhraseLists
            )
        {
            // Enables SelectPhraseListDialog for choosing between the two modes.
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            DisplayDocument displayDoc = Document.DisplayDocument;
            DisplayButton pressedButton = displayDoc.PressedButton;
            // Button mode needs a pressed button, so it returns here without one; named mode
            // continues even when no button was pressed.
            if (pressedButton == null && GetPropertyValue(properties, SELECT_TARGET, true))
            {
                return;
            }
            // Read again with the same default of true, so missing settings mean button mode.
            bool selectTarget = GetPropertyValue(properties, SELECT_TARGET, true);

            //
            // Should we use the pressed button
            //
            if (selectTarget)
            {
                if (pressedButton != null)
                {
                    int buttonIndex = pressedButton.ButtonType.ListIndex;
                    int scrollableButtonCount = displayDoc.Display.ActivePage.GetButtonCountByType(PhraseListButtonType.ButtonTypeID);
                    int scrollStep = Document.Handler.PhraseListScrollLevel * scrollableButtonCount;
                    // Example: three list buttons on the page, list scroll level 1 and ListIndex 2
                    // give 1 × 3 + 2 = 5.
                    int index = buttonIndex + scrollStep;

                    //
                    // Lets check that we will not try to get out of the list with this index
                    //
                    if (Document.Handler.IsPhraseListIndexValid(index))
                    {
                        // An out-of-range index skips this block, so selection, scroll level and
                        // buttons stay as they were.
                        Document.Handler.SelectedPhraseList = index;
                        // The phrase scroll level is reset to 0 so the new list is shown from its
                        // first phrase.
                        Document.Handler.PhraseScrollLevel = 0;

                        //
                        // Lets update all corresponding buttons
                        //
                        // Get the buttonType handler 
                        ButtonTypeHandler handler = Document.DisplayDocument.Application.Tools.ButtonTypeHandler;

                        //
                        // We need to update all buttons of this type
                        //
                        handler.UpdateButtonsByType(PhraseListScrollStatusButtonType.ButtonTypeID);
                        handler.UpdateButtonsByType(PhraseScrollStatusButtonType.ButtonTypeID);
                        handler.UpdateButtonsByType(PhraseListButtonType.ButtonTypeID);
                        handler.UpdateButtonsByType(PhraseButtonType.ButtonTypeID);
                        // Both list and phrase views depend on the selected list, so their scroll
                        // status, content and the selected-list name are all redrawn.
                        handler.UpdateButtonsByType(SelectedPhraseListButtonType.ButtonTypeID);
                    }
                }
            }
            else
            {
                // Defaults to an empty name when none was saved; the handler resolves the name.
                string selectedPhraseList = GetPropertyValue(properties, PHRASE_LIST_NAME, string.Empty);

                //
                // Lets set the selected phraselist using the name from setup view.
                //
                Document.Handler.SetSelectedPhraseList(selectedPhraseList);
                // Same reset as button mode, so the newly named list also starts at its first
                // phrase.
                Document.Handler.PhraseScrollLevel = 0;

                //
                // Lets update all corresponding buttons
                //
                // Get the buttonType handler 
                ButtonTypeHandler handler = Document.DisplayDocument.Application.Tools.ButtonTypeHandler;

                //
                // We need to update all buttons of this type
                //
                handler.UpdateButtonsByType(PhraseListScrollStatusButtonType.ButtonTypeID);
                handler.UpdateButtonsByType(PhraseScrollStatusButtonType.ButtonTypeID);
                handler.UpdateButtonsByType(PhraseListButtonType.ButtonTypeID);
                handler.UpdateButtonsByType(PhraseButtonType.ButtonTypeID);
                // Same refresh set as button mode, applied after the named list has been set.
                handler.UpdateButtonsByType(SelectedPhraseListButtonType.ButtonTypeID);
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            // The dialog receives the plugin, and the current mode and name are loaded into it
            // below.
            SelectPhraseListDialog dlg = new SelectPhraseListDialog(Plugin);

            dlg.DialogText = Name;
            dlg.LoadListedPhrase = GetPropertyValue(properties, SELECT_TARGET, true);
            dlg.PhraseListName = GetPropertyValue(properties, PHRASE_LIST_NAME, string.Empty);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // SELECT_TARGET is always written; the list name is saved only in named mode, so
                // switching back to button mode drops it.
                properties.Clear();
                if (dlg.LoadListedPhrase)
                {
                    properties.Add(new PropertyClass(SELECT_TARGET, dlg.LoadListedPhrase.ToString()));
                }
                else
                {
                    properties.Add(new PropertyClass(SELECT_TARGET, dlg.LoadListedPhrase.ToString()));
                    properties.Add(new PropertyClass(PHRASE_LIST_NAME, dlg.PhraseListName));
                }
                return true;
            }
            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            bool selectTarget = GetPropertyValue(properties, SELECT_TARGET, true);
            string phraseListName = GetPropertyValue(properties, PHRASE_LIST_NAME, string.Empty);

            // Button mode has a fixed description; the name is read but not used.
            if (selectTarget)
            {
                return PhraseRes.SELECT_PHRASE_LIST_ON_BUTTON;
            }
            else
            {
                string details = PhraseRes.SELECT_SPESIFIC_PHRASE_LIST;
                // The resource text's %1 placeholder is replaced by the saved list name, which is
                // empty if none was stored.
                details = details.Replace("%1", phraseListName);
                return details;
            }
        }

        #endregion
    }

    #endregion
}
