/*
 * Draws the text of keyboard key buttons. For each button, the document's RunViewRefresh gives the
 * text, and ordinary text is written straight to the button. The texts "Space" and "Backspace" are
 * drawn differently. First the button's current look is saved in the document's
 * SpaceAndBackspaceButtonsIds map, keyed by button ID. Then the button copies a named button's
 * attributes, or takes override text, picture, font and background color from plugin properties,
 * or shows a default character in Wingdings 3. When that button later gets ordinary text, the
 * saved look is put back and its map entry is removed.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.KeyboardPlugin
{
    /// <summary>
    /// The class that defines a button type.
    /// </summary>
    public class ButtonTypeKey : PluginButtonTypeClass<KeyboardDocument>
    {
        #region public consts
        /// <summary>
        /// The button type's ID.
        /// </summary>
        public const string ButtonTypeID = "{9CF14461-8749-4fa4-B704-F27BE04D3ED4}";
        #endregion

        #region public constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public ButtonTypeKey()            : base(ButtonTypeID,
                   Properties.Resources.KeyboardKeyName,
                   Properties.Resources.KeyboardKeyDescription,
                    Properties.Resources.MainGroup,
                   Properties.Resources.SubGroupKeys)
        {
            // set the predefined commands
            DefaultCommands = new List<string>();
            // Buttons of this type start with this single predefined command ID.
            DefaultCommands.Add("{0AC41869-EE0D-4565-BE72-5A485E7E75CE}");
        }

        #endregion

        #region public methods

        /// <summary>
        /// Updates a button of the button type.
        /// </summary>
        /// <param name="buttonID">the button's ID</param>
        /// <param name="properties">the command's properties</param>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            // use button
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            
            // A button ID that the display cannot resolve is ignored, and nothing is changed.
            if (button != null)
            {
                // The document works out the text for this key by button ID; only the exact
                // strings "Space" and "Backspace" take the special branch.
                String text = Document.RunViewRefresh(buttonID);

                if (text.Equals("Space") || text.Equals("Backspace") )
                {
                    // A button already in the map already shows its special look, so later
                    // refreshes stop here. This also keeps the saved original look from being
                    // overwritten by the altered one, and avoids Dictionary.Add throwing on a
                    // duplicate key.
                    if (Document.SpaceAndBackspaceButtonsIds.ContainsKey(buttonID))
                    {
                        return;
                    }
                    // The attributes are captured before anything below changes the button, so
                    // that the else branch can restore them later.
                    DisplayButtonProperties attributes = new DisplayButtonProperties(text, button);
                    Document.SpaceAndBackspaceButtonsIds.Add(buttonID, attributes);

                    String overrideTextForSpaceAndControl;
                    String overridePictureForSpaceAndControl;

                    String defaultTextForSpaceAndBackspace;
                    String overrideBackgroundColorForSpaceAndControl;
                    String overrideFontForSpaceAndControl;
                    String buttonWithSameLayout;
                    // Space and Backspace each read their own set of five plugin properties,
                    // identified by fixed GUID strings. These are the override text, picture,
                    // background color and font, and the name of a button whose layout is copied.
                    // Each key also gets its own default character.
                    if (text.Equals("Space"))
                    {
                        overrideTextForSpaceAndControl = GetPluginPropertyValue("{012FCBED-D1DB-4ddc-884E-A7157E080C82}", button);
                        overridePictureForSpaceAndControl = GetPluginPropertyValue("{97085E0E-FC2D-4174-AE23-9FAD04E37533}", button);
                        overrideBackgroundColorForSpaceAndControl = GetPluginPropertyValue("{3225D80B-09C8-46a3-B545-AEB330AE6AA7}", button);
                        overrideFontForSpaceAndControl = GetPluginPropertyValue("{4E375289-DD71-4f7c-9132-6C83E55E6EEC}", button);
                        defaultTextForSpaceAndBackspace = 'V'.ToString();
                        buttonWithSameLayout = GetPluginPropertyValue("{6241B6C0-F0EB-4f1f-9B8E-5A61006B37C5}", button);
                    }
                    else
                    {
                        overrideTextForSpaceAndControl = GetPluginPropertyValue("{18080AA4-619D-4e31-B56D-B6DF1558A5C3}", button);
                        overridePictureForSpaceAndControl = GetPluginPropertyValue("{4CF53982-C0B7-40df-8362-618DC8E93421}", button);
                        overrideBackgroundColorForSpaceAndControl = GetPluginPropertyValue("{8E270EF5-F282-4716-ADA0-DC1FEB23C970}", button);
                        overrideFontForSpaceAndControl = GetPluginPropertyValue("{3EFF7D68-DE24-4750-8223-B97298367DD1}", button);
                        defaultTextForSpaceAndBackspace = '!'.ToString();
                        buttonWithSameLayout = GetPluginPropertyValue("{1626C5F1-AE27-41e4-BDA8-DC08189D3580}", button);
                    }
                    // The background color property is stored as an integer string; -1 means keep
                    // the button's current background color.
                    int overrideBackgroundColorForSpaceAndControlColor = int.Parse(overrideBackgroundColorForSpaceAndControl);

                    // clean the button text
                    button.TextObject.Text = "";

                    // look for a button hat has the same layout if needed
                    if (!buttonWithSameLayout.Equals(""))
                    {
                        // The search covers only the active page's display objects. The explicit
                        // cast requires the object found by that name to be a DisplayButton.
                        DisplayObjectCollectionHandler doc = new DisplayObjectCollectionHandler((DisplayObjectCollectionClass)Document.DisplayDocument.Display.ActivePage.DisplayObjects);
                        DisplayButton buttonWithSameLayoutObject = (DisplayButton)doc.GetObjectByName(buttonWithSameLayout);
                        // If no button with that name exists on the active page, processing falls
                        // through to the separate overrides below.
                        if (buttonWithSameLayoutObject!=null)
                        {
                            // Copying another button's look takes priority over every other
                            // override, and the return skips them all.
                            ButtonAttributes attributesForButtonWithSameLayout = new ButtonAttributes( buttonWithSameLayoutObject);
                            attributesForButtonWithSameLayout.ApplyButtonAttributes( button);
                            return;
                        }
                    }

                    // set the default background color
                    if (overrideBackgroundColorForSpaceAndControlColor!=-1)
                    {
                        // Any value other than -1 replaces the background color, whichever text or
                        // picture branch follows.
                        button.BackgroundColor = overrideBackgroundColorForSpaceAndControlColor;
                    }
 
                    // With neither override text nor picture, the default character is shown in
                    // Wingdings 3; for example, Space shows 'V' in that font.
                    if ( overrideTextForSpaceAndControl.Equals("") && overridePictureForSpaceAndControl.Equals(""))
                    {
                        // show the default symbol using the Wingdings 3 font
                        button.TextFont.Name = "Wingdings 3";
                        button.TextObject.Text = defaultTextForSpaceAndBackspace;
                    }
                    else
                    {
                        if (!overrideTextForSpaceAndControl.Equals(""))
                        {
                            // The font override is applied only together with override text; an
                            // empty font keeps the button's current font.
                            if (!overrideFontForSpaceAndControl.Equals(""))
                            {
                                button.TextFont.Name = overrideFontForSpaceAndControl;
                            }
                            if (!overridePictureForSpaceAndControl.Equals(""))
                            {
                                // When both text and picture are given, the text is placed to the
                                // right of the picture.
                                button.TextObject.TextPlacement = TextPlacement.RIGHT_OF_PICTURE;
                            }
 
                            button.TextObject.Text = overrideTextForSpaceAndControl;
                            
                        }

                        // A picture override is applied whether or not override text was set.
                        if (!overridePictureForSpaceAndControl.Equals(""))
                        {
                            button.PictureFileName = overridePictureForSpaceAndControl;
                        }
                    }
                }
                else
                {
                    // The key no longer shows Space or Backspace, so its saved original look is
                    // reapplied and the entry removed. A later Space or Backspace refresh can then
                    // save the look afresh.
                    if (Document.SpaceAndBackspaceButtonsIds.ContainsKey(buttonID))
                    {
                        Document.SpaceAndBackspaceButtonsIds[buttonID].Attributes.ApplyButtonAttributes(button);
                        Document.SpaceAndBackspaceButtonsIds.Remove(buttonID);
                    }
                    // Ordinary key text is written after any restore, so the restored attributes
                    // cannot overwrite it.
                    button.TextObject.Text = text;
                }
            }
        }

        /// <summary>
        /// Updates a button of the button type in the setup view.
        /// </summary>
        /// <param name="buttonID">the button's ID</param>
        /// <param name="properties">the command's properties</param>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            // use button
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            // In the setup view, the live key text is locked and replaced by a fixed resource
            // string.
            if (button != null)
            {
                button.LockNormalText = true;
                button.FixedSetupViewText =
                    Properties.Resources.SetupViewTextForKey;
            }
        }

        #endregion

    }
}
