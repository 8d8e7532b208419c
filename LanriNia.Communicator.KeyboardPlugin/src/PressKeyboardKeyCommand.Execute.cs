/*
 * Implements what the key-press command does when a keyboard button is pressed, how its settings
 * are edited and how they are described. Execute reads the SendText and Repeat settings and takes
 * the pressed button's text, page and ID from the display document. It then routes the text to the
 * previously active window, to the input method editor, or to the active message window, with
 * space and backspace buttons handled by their special context. SendText covers the first two
 * routes and escapes single characters before sending. After every route except a message-window
 * backspace, a shifted page is switched back to lower case and all five button types are redrawn.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Forms;

namespace LanriNia.Communicator.KeyboardPlugin
{
    partial class PressKeyboardKeyCommand
    {

        /// <summary>
        /// Any exception raised in the routing or the refresh is caught and passed to
        /// ExceptionHandler.ShowException instead of reaching the caller.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            try
            {

                    // if the sending dialog is not instaniated, instatiate i
                    if (_sendingDialog == null)
                    {
                        // Created on first use and reused on later presses, so repeated sending
                        // always goes through the same dialog for this command instance.
                        _sendingDialog = new DoContiuouslyDialog();
                    }

                    // get variables from property values
                    bool useSendText = GetPropertyValue(properties,
                                                        UseSendTextProperty,
                                                        false);
                    bool repeat = GetPropertyValue(properties,
                                                        RepeatProperty,
                                                        false);


                    // get text from button
                    String textToSend = Document.DisplayDocument.PressedButton.TextObject.Text;
                    string pageName = ((IDisplayObject)Document.DisplayDocument.PressedButton).Page.Name;
                    int buttonId = ((IDisplayObject)Document.DisplayDocument.PressedButton).ID;

                    // Routes are tried in order: the SendText setting wins over an active input
                    // method editor, and the text goes to the message window only when neither
                    // applies.
                    if (useSendText)
                    {
                        // send text to other gui component
                        SendText(buttonId, textToSend, repeat, true);
                    }
                    else if (Document.DisplayDocument.Application.Tools.ImeHandler.GetIsImeOn())
                    {
                        // let the input method editor receive the text
                        SendText(buttonId, textToSend, repeat, false);
                    }
                    else
                    {
                        // send text to message window
                        if (Document.SpaceAndBackspaceButtonsIds.ContainsKey(buttonId))
                        {
                            // The special context comes from the document's map keyed by button
                            // ID. The comparison is exact and case-sensitive, so only "Backspace"
                            // and "Space" are recognised.
                            if (Document.SpaceAndBackspaceButtonsIds[buttonId].SpecialContext.Equals("Backspace"))
                            {
                                MessageWindowWriter.GetInstance().BackSpace(Document.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow);
                                // Returning here ends Execute before the shift check below, so a
                                // backspace into the message window leaves a shifted page shifted.
                                return;
                            }
                            if (Document.SpaceAndBackspaceButtonsIds[buttonId].SpecialContext.Equals("Space"))
                            {
                                textToSend = " ";
                            }
                        }

                        if (repeat)
                        {
                            // Repeating writes take the sending dialog and the display document
                            // instead of a message window. The two empty strings are passed the
                            // same way in both write calls.
                            MessageWindowWriter.GetInstance().RepeatingWriteToMessageWindow(_sendingDialog, 
                                                                                            Document.DisplayDocument,
                                                                                            textToSend,
                                                                                            string.Empty, 
                                                                                            string.Empty);
                        }
                        else
                        {
                            MessageWindowWriter.GetInstance().WriteToMessageWindow(Document.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow,
                                                                                   textToSend,
                                                                                   string.Empty, 
                                                                                   string.Empty);
                        }
                    }
                    
                    // Shift lasts for one key: after one key on a shifted page, the page is
                    // unshifted and its content set back to lower, then every button type is
                    // refreshed so the labels match.
                    if (Document.GetShift(pageName))
                    {
                        // unshift all buttons
                        Document.SetShift(pageName, false, false);
                        Document.SetCurrentContent(pageName, KeyboardDocument.Content.lower, false);

                        // update layout
                        ButtonTypeHandler typeHandler = Document.DisplayDocument.Application.Tools.ButtonTypeHandler;
                        typeHandler.UpdateButtonsByType(ButtonTypeKey.ButtonTypeID);
                        typeHandler.UpdateButtonsByType(UpperButtonType.ButtonTypeID);
                        typeHandler.UpdateButtonsByType(DigitsButtonType.ButtonTypeID);
                        typeHandler.UpdateButtonsByType(SignsButtonType.ButtonTypeID);
                        typeHandler.UpdateButtonsByType(LowerButtonType.ButtonTypeID);
                    }
                
            } catch (Exception e)
            {
                ExceptionHandler.ShowException(e);
            }
        }

        private void SendText(int buttonId, string textToSend, bool repeat, bool activatePrevious)
        {
            // give focus back to the previous window
            if (activatePrevious)
            {
                // Only the send-to-other-program route activates the previous window; the input
                // method editor route does not.
                Document.DisplayDocument.Application.Tools.Window.ActivatePrevious();
            }

            // replace the text of space and backspace buttons
            if (Document.SpaceAndBackspaceButtonsIds.ContainsKey(buttonId))
            {
                if (Document.SpaceAndBackspaceButtonsIds[buttonId].SpecialContext.Equals("Backspace"))
                {
                    // Replaced with the key name in braces. Because it is longer than one
                    // character, it skips the escaping step below.
                    textToSend = "{BACKSPACE}";
                }
                else if (Document.SpaceAndBackspaceButtonsIds[buttonId].SpecialContext.Equals("Space"))
                {
                    textToSend = " ";
                }
            }

            // escape single characters that have a special meaning when sent as keys
            if (textToSend.Length == 1)
            {
                textToSend = RemoveSpecialCharacters(textToSend);
            }

            // With repeat on, the text goes to the shared sending dialog; otherwise TextSender
            // sends it once.
            if (repeat)
            {
                _sendingDialog.StartSendKeys(textToSend,
                                             Document.DisplayDocument,
                                             false, false);
            }
            else
            {
                TextSender.Send(textToSend,
                                Document.DisplayDocument,
                                false);
            }
        }

        /// <summary>
        /// Pre-fills the dialog from the stored settings. On OK, the property list is cleared and
        /// refilled with exactly two entries, SendText and Repeat, each holding its bool as text
        /// ("True" or "False").
        /// </summary>
        public override bool ShowDialog(List<IProperty> properties)
        {
            // get values and instate dialog values
            bool useSendText = GetPropertyValue(properties,
                                                UseSendTextProperty,
                                                false);
            bool repeat = GetPropertyValue(properties,
                                           RepeatProperty,
                                           false);
            PressKeyboardCommandDialog dlg = new PressKeyboardCommandDialog(useSendText,
                                                                                repeat);
            dlg.DialogText = Name;

            // show dialog
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // return changed properties
                properties.Clear();
                properties.Add(new PropertyClass(UseSendTextProperty,
                                                 dlg.ChoosedSendText.ToString()));
                properties.Add(new PropertyClass(RepeatProperty,
                                                 dlg.ChoosedRepeat.ToString()));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Describes only the destination; the Repeat setting has no effect on the returned text.
        /// </summary>
        public override string GetDetails(List<IProperty> properties)
        {
            if (GetPropertyValue(properties,
                                 UseSendTextProperty,
                                 false))
            {
                return LanriNia.Communicator.KeyboardPlugin.Properties.Resources.SendToOtherProgram;
            }
            else
            {
                return LanriNia.Communicator.KeyboardPlugin.Properties.Resources.SendToMessageWIndow;
            }
        }

        /// <summary>
        /// Wraps each character from the list in braces and copies all others unchanged. For
        /// example, "+" becomes "{+}", "a" stays "a", and "{" becomes "{{}".
        /// </summary>
        private string RemoveSpecialCharacters(string text)
        {
            char[] specialCharacters = new char[] { '{', '}', '(', ')', '[', ']', '+', '^', '%', '~', '"' };
            StringBuilder result = new StringBuilder();
            foreach (char character in text)
            {
                if (Array.IndexOf(specialCharacters, character) != -1)
                {
                    result.Append('{').Append(character).Append('}');
                }
                else
                {
                    result.Append(character);
                }
            }
            return result.ToString();
        }
    }
}
