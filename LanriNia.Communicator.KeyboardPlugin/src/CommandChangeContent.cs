/*
 * Switches the keyboard content (lower, upper, digits, signs or first-letter-upper) and the shift
 * state for the page of the pressed button. The settings live in a property list under three
 * names: Content and ToggleKeyboardContent hold Content values as integer strings, and Current
 * holds a boolean that limits the change to the current page. ShowDialog fills the list from
 * ChangeContentDialog, and GetDetails turns it into a summary string. Execute reads the list,
 * updates the document's per-page content and shift, and then asks the button type handler to
 * refresh the key button type and four other keyboard button types.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VSCommunicatorLib;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities.Settings;

namespace LanriNia.Communicator.KeyboardPlugin
{
    /// <summary>
    /// The class that defian a command.
    /// </summary>
    public class CommandChangeContent : PluginCommandClass<KeyboardDocument>
    {
        #region public consts

        /// <summary>
        /// The command's ID.
        /// </summary>
        public const String CommandID = "{DB7A8807-F6B5-4147-9BAF-92F062637174}";

        /// <summary>
        /// The content property name.
        /// </summary>
        public const String ContentProperty = "Content";

        /// <summary>
        /// The current page only property name.
        /// </summary>
        public const String CurrentPageOnlyProperty = "Current";

        /// <summary>
        /// The toggle keayobard content property name.
        /// </summary>
        public const String ToggleProperty = "ToggleKeyboardContent";

        #endregion

        #region public constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public CommandChangeContent()
            : base(CommandID,
                Properties.Resources.ContentCommandName,
                Properties.Resources.ContentCommandDescription,
                Properties.Resources.MainGroup,
                Properties.Resources.SubGroupKeyContent)
        {
            HasDialog = true;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Execute the command.
        /// </summary>
        /// <param name="properties">the command's properties</param>
        public override void Execute(List<IProperty> properties)
        {
            // Missing properties fall back to 0, cast to Content, and to false.
            KeyboardDocument.Content desiredContent = (KeyboardDocument.Content)
                GetPropertyValue(properties, ContentProperty, 0);

            bool currentPage = GetPropertyValue(properties, CurrentPageOnlyProperty, false);

            KeyboardDocument.Content toggle = (KeyboardDocument.Content)
                GetPropertyValue(properties, ToggleProperty, 0);

            string pageName;

            try
            {
                // The pressed button's page is preferred; if reading it throws, the display's
                // active page is used instead.
                pageName = Document.DisplayDocument.PressedButton.Page.Name;
            }
            catch (Exception)
            {
                pageName = Document.DisplayDocument.Display.ActivePage.Name;
            }

            bool caps = false;

            // if should use button type
            if (desiredContent == KeyboardDocument.Content.none)
            {
                // Content.none means the content is taken from the pressed button's type ID. One
                // ID selects lower with caps handling; three others select upper, digits or signs.
                // Any other type, or an exception while reading the type, falls back to lower.
                try
                {
                    string buttonTypeID =
                        Document.DisplayDocument.PressedButton.ButtonType.ButtonTypeID;

                    if (buttonTypeID.Equals("{0D4699B3-D987-471d-ADC2-70A6A3596FDD}"))
                    {
                        desiredContent = KeyboardDocument.Content.lower;
                        // Marks the one button type whose presses alternate between lower and
                        // upper instead of setting a fixed content.
                        caps = true;
                    }
                    else if (buttonTypeID.Equals("{B88FD1CF-47A9-47a8-B045-FA84393EE97B}"))
                        desiredContent = KeyboardDocument.Content.upper;
                    else if (buttonTypeID.Equals("{C61C17B7-26CE-4cb5-88EB-4AFD2C82EABC}"))
                        desiredContent = KeyboardDocument.Content.digits;
                    else if (buttonTypeID.Equals("{B23BCE67-2904-40d1-9B58-E9D9169C89CB}"))
                        desiredContent = KeyboardDocument.Content.signs;
                    else
                        desiredContent = KeyboardDocument.Content.lower;
                }
                catch (Exception) {
                    desiredContent = KeyboardDocument.Content.lower;
                }
            }

            // Read before any change, so the toggle comparison further down sees the content shown
            // before this press.
            KeyboardDocument.Content currentContent = Document.GetCurrentContent(pageName);

            if (caps)
            {
                // Caps handling: lower content with shift off becomes upper with shift on, and any
                // other state becomes lower with shift off. For example, digits shown with shift
                // off becomes lower.
                if (Document.GetCurrentContent(pageName) == KeyboardDocument.Content.lower && !Document.GetShift(pageName))
                {
                    Document.SetShift(pageName, true, currentPage);
                    Document.SetCurrentContent(pageName, KeyboardDocument.Content.upper, currentPage);
                }
                else
                {
                    Document.SetShift(pageName, false, currentPage);
                    Document.SetCurrentContent(pageName, KeyboardDocument.Content.lower, currentPage);
                }
            }
            else
                if (desiredContent == KeyboardDocument.Content.firstLetterUpper)
                {
                    // First-letter-upper sets upper content with shift on. If shift is already on
                    // and a toggle content is stored, the press switches to that content and
                    // clears shift instead. Without a toggle, every press gives upper with shift
                    // on.
                    if (Document.GetShift(pageName) && toggle != KeyboardDocument.Content.none)
                    {
                        Document.SetShift(pageName, false, currentPage);
                        Document.SetCurrentContent(pageName, toggle, currentPage);
                    }
                    else
                    {
                        Document.SetShift(pageName, true, currentPage);
                        Document.SetCurrentContent(pageName, KeyboardDocument.Content.upper, currentPage);
                    }
                }
                else
                {
                    // Every fixed content clears shift.
                    Document.SetShift(pageName, false, currentPage);

                    // Pressing the key for the content already shown switches to the toggle
                    // content. For example, with digits shown, digits desired and lower as the
                    // toggle, the result is lower. Otherwise the desired content is set.
                    if (currentContent == desiredContent && toggle != KeyboardDocument.Content.none)
                    {
                        Document.SetCurrentContent(pageName, toggle, currentPage);
                    }
                    else
                    {
                        Document.SetCurrentContent(pageName, desiredContent, currentPage);
                    }
                }

            // Now update the keyboard button types
            ButtonTypeHandler bth = Document.DisplayDocument.Application.Tools.ButtonTypeHandler;
            // Refreshes the buttons of this plugin's key type and of the four type IDs tested
            // above, so their labels follow the new content and shift state.
            bth.UpdateButtonsByType(ButtonTypeKey.ButtonTypeID);
            bth.UpdateButtonsByType("{B23BCE67-2904-40d1-9B58-E9D9169C89CB}");
            bth.UpdateButtonsByType("{0D4699B3-D987-471d-ADC2-70A6A3596FDD}");
            bth.UpdateButtonsByType("{B88FD1CF-47A9-47a8-B045-FA84393EE97B}");
            bth.UpdateButtonsByType("{C61C17B7-26CE-4cb5-88EB-4AFD2C82EABC}");
        }

        /// <summary>
        /// Shoe the command's dialog.
        /// </summary>
        /// <param name="properties">the command's properties</param>
        /// <returns>returned OK in dialog</returns>
        public override bool ShowDialog(List<IProperty> properties)
        {
            // Reads the stored settings the same way Execute does, to preset the dialog. The
            // dialog's toggle box starts checked only if the stored toggle is lower.
            KeyboardDocument.Content currentContent = (KeyboardDocument.Content)GetPropertyValue(properties, ContentProperty, 0);

            bool currentPageOnly = GetPropertyValue(properties, CurrentPageOnlyProperty, false);

            KeyboardDocument.Content toggle = (KeyboardDocument.Content)GetPropertyValue(properties, ToggleProperty, 0);

            ChangeContentDialog dialog = new ChangeContentDialog(currentContent,
                currentPageOnly, (toggle == KeyboardDocument.Content.lower));
            dialog.DialogText = Name;
            
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The list is rebuilt from scratch, so an earlier toggle property is dropped
                // unless it is added again below.
                properties.Clear();
                
                // Content is stored as the integer value of the Content member in text form, which
                // Execute and GetDetails read back with an integer default.
                properties.Add(new PropertyClass(ContentProperty,
                    ((int)dialog.DesiredContent).ToString()));

                properties.Add(new PropertyClass(CurrentPageOnlyProperty,
                    dialog.CurrentPageOnly.ToString()));

                // The toggle is saved only for the contents that enable the toggle box, and only
                // as lower. For lower or button-type content it is left out, so readers get the
                // default.
                if (dialog.DesiredContent == KeyboardDocument.Content.digits ||
                    dialog.DesiredContent == KeyboardDocument.Content.signs ||
                    dialog.DesiredContent == KeyboardDocument.Content.upper ||
                    dialog.DesiredContent == KeyboardDocument.Content.firstLetterUpper)
                {
                    if (dialog.ToggleLowerCaps)
                    {
                        properties.Add(new PropertyClass(ToggleProperty,
                            ((int)KeyboardDocument.Content.lower).ToString()));
                    }

                }

                // True tells the caller that the property list was replaced; on cancel the list is
                // left untouched.
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Gets the command's details.
        /// </summary>
        /// <param name="properties">the command's properties</param>
        /// <returns>the details</returns>
        public override string GetDetails(List<IProperty> properties)
        {
            KeyboardDocument.Content currentContent = (KeyboardDocument.Content)
                GetPropertyValue(properties, ContentProperty, 0);

            bool currentPageOnly = GetPropertyValue(properties, CurrentPageOnlyProperty, false);

            KeyboardDocument.Content toggle = (KeyboardDocument.Content)
                GetPropertyValue(properties, ToggleProperty, 0);

            string details = "";

            // Starts the summary with the resource name of the content; a value outside these
            // cases adds nothing.
            switch (currentContent)
            {
                case KeyboardDocument.Content.digits:
                    details += Properties.Resources.Digits;
                    break;
                case KeyboardDocument.Content.lower:
                    details += Properties.Resources.LowerCase;
                    break;
                case KeyboardDocument.Content.signs:
                    details += Properties.Resources.Symbols;
                    break;
                case KeyboardDocument.Content.upper:
                    details += Properties.Resources.UpperCase;
                    break;
                case KeyboardDocument.Content.firstLetterUpper:
                    details += Properties.Resources.FirstLetterUpperCase;
                    break;
                case KeyboardDocument.Content.none:
                    details += Properties.Resources.ByButtonType;
                    break;
            }

            // Options are added in parentheses, with a comma only when both are present, giving a
            // form such as "content (current page text, toggle text)". With neither option, only
            // the content name is returned.
            if (currentPageOnly || toggle != KeyboardDocument.Content.none)
            {
                details += " (";
                if (currentPageOnly)
                {
                    details += Properties.Resources.CrrentPageOnlyProperty;
                }

                if (currentPageOnly && toggle!=KeyboardDocument.Content.none)
                {
                    details += ", ";
                }

                if (toggle != KeyboardDocument.Content.none)
                {
                    details += Properties.Resources.Toggle;
                }

                details += ")";
            }

            return details;
        }

        #endregion
    }
}
