/*
 * Sends keystrokes to the previously active window for a plugin command whose settings live in a
 * list of string properties. ShowDialog writes the method, parameter and modifier flags into that
 * list, GetDetails turns them into a short summary, and Execute reads them back, activates the
 * previous window and branches on the stored Method. The text methods take their text from the
 * pressed button, a named display object or the parameter itself. They adjust its casing from the
 * plugin's Shift and CapsLock state and pass it to SendText, which wraps the modifiers in SendKeys
 * notation. The key methods turn the parameter into a virtual key code for a DoContiuouslyDialog
 * that is created on first use and also handles continuous sending.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Desktop.Properties;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.PluginUtilities.Forms;
using VSCommunicatorLib;
using System.Collections.Generic;
using LanriNia.Communicator.Utilities.Win32;
using User = LanriNia.Communicator.Utilities.Win32.User;

namespace LanriNia.Communicator.Desktop
{
    /// <summary>
    /// Derives from PluginCommandClass typed on DesktopPlugin; GetPropertyValue, Document, Plugin
    /// and Name are used unqualified below and so come from that base.
    /// </summary>
    public class PressKeyCommand : PluginCommandClass<DesktopPlugin>
    {
        #region Member Definitions

        /// <summary>
        /// Values are saved as integers: ShowDialog stores ((int)method).ToString() and Execute
        /// casts the number back. Reordering or inserting members therefore changes what saved
        /// commands mean. None is 0 and is the fallback in ShowDialog and GetDetails.
        /// </summary>
        public enum Method
        {
            None,
            ThisButton,
            Button,
            Custom,
            Combination,
            HotKey
        }

        /// <summary>
        /// Keys under which the settings are stored in the property list; ShowDialog writes all of
        /// them, and every reader falls back to a default when one is missing.
        /// </summary>
        public const string MethodProperty = "Method";
        public const string ParameterProperty = "Parameter";
        public const string ShiftProperty = "Shift";
        public const string CtrlProperty = "Ctrl";
        public const string AltProperty = "Alt";
        public const string AltGrProperty = "AltGr";
        public const string ContinuousProperty = "Continuous";
        /// <summary>
        /// Private, unlike the other keys, but written and read the same way; GetDetails does not
        /// read it.
        /// </summary>
        private const string SpaceAfterProperty = "SpaceAfter";

        /// <summary>
        /// Single characters that have meaning in SendKeys syntax. A HotKey or Combination
        /// parameter equal to one of them is wrapped in braces, e.g. "+" becomes "{+}", and is sent
        /// as text instead of as a virtual key.
        /// </summary>
        private readonly string[] _oldKeyCombination = { "+", "-", "~", "^", "%", "(", ")", "{", "}", "]", "[", "\"" };
        
        #endregion
        #region Constructors and Destructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PressKeyCommand"/> class.
        /// </summary>
        public PressKeyCommand()
            :
        base(CommandID,
        DesktopResources.PressKeysCommandName,
        DesktopResources.PressKeysCommandDescription,
        DesktopResources.DesktopGroupName, DesktopResources.KeystrokesSubGroup)
        {
            // Marks the command as offering the configuration dialog that ShowDialog opens.
            HasDialog = true;
        } 
        #endregion

        /// <summary>
        /// Created on first use and then reused by this command instance; it runs continuous
        /// sending and simulated key presses.
        /// </summary>
        private DoContiuouslyDialog _sendDialog;

        /// <summary>
        /// Gets the command unique identifier.
        /// </summary>
        /// <value>The command ID.</value>
        public static String CommandID
        {
            get
            {
                // Fixed identifier for this command, also passed to the base constructor; the same
                // string is returned on every call.
                return "{621D0DF3-AB88-4a08-B1BE-D33B06A88C13}";
            }
        }

        #region ICommand Members

        /// <summary>
        /// Executes the commands action with the specified properties.
        /// </summary>
        /// <param name="properties">The properties.</param>
        public override void Execute(List<IProperty> properties)
        {
            // Created up front because the HotKey and Combination path calls the dialog directly,
            // without going through SendText.
            if (_sendDialog == null)
            {
                _sendDialog = new DoContiuouslyDialog();
            }

            // Every flag defaults to false when its property is absent.
            bool shift = GetPropertyValue(properties, ShiftProperty, false);
            bool ctrl = GetPropertyValue(properties, CtrlProperty, false);
            bool alt = GetPropertyValue(properties, AltProperty, false);
            bool altgr = GetPropertyValue(properties, AltGrProperty, false);
            bool continuous = GetPropertyValue(properties, ContinuousProperty, false);
            bool spaceAfter = GetPropertyValue(properties, SpaceAfterProperty, false);

            // Find the current method of the command 
            Method method = (Method)GetPropertyValue(properties, MethodProperty, (int)Method.ThisButton);

            // Empty when absent. ThisButton and Button overwrite it below, Custom sends it as
            // text, and HotKey and Combination treat it as a key name or a SendKeys character. The
            // method itself defaults to ThisButton here, unlike in ShowDialog and GetDetails.
            string perameter = GetPropertyValue(properties, ParameterProperty, string.Empty);

            // Activates the previous window through the application tools before any method runs,
            // so all of the output that follows comes after this switch.
            Document.DisplayDocument.Application.Tools.Window.ActivatePrevious();

            // Blocks the calling thread for 100 ms after the activation and before any text or key
            // is sent.
            System.Threading.Thread.Sleep(100);

            // A value with no case here, such as None, sends nothing but still refreshes the
            // buttons after the switch.
            switch (method)
            {
                #region Use Button Text or MessageWindow that triggers the event

                // Sends the text of the button that triggered the command; a property list with no
                // Method entry also takes this path.
                case Method.ThisButton:
                    try
                    {
                        // If triggered by shortcut.
                        if (Document.DisplayDocument.PressedButton.ButtonType.ButtonTypeID == "{7164FB63-6792-45ce-AC06-0FF66AA8A336}")
                        {
                            // For that button type the text comes from the first message window
                            // registered under the pressed button. If none is registered,
                            // perameter keeps the value read from the properties.
                            MessageWindowCollection collection = Document.DisplayDocument.Application.Tools.MessageWindowCollection;
                            for (int i = 0; i < collection.Count; i++)
                            {
                                IMessageWindow window = collection.GetAt(i);
                                // if it is registered under the button captured, the button.
                                if (window.IsRegistered(Document.DisplayDocument.PressedButton))
                                {
                                    perameter = window.Text;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Any other pressed button supplies the text of its own text object.
                            perameter = Document.DisplayDocument.PressedButton.TextObject.Text;
                        } 
                
                        // Special characters are stripped first and casing is applied next. The
                        // trailing space is added last, so the removal step never sees it.
                        perameter = TextSender.RemoveSpecialCharacters(perameter);
                        perameter = CheckCasing(perameter);
                        if (spaceAfter)
                            perameter += " ";

                        // This is the only call that passes hotKey true to SendText, and only when
                        // at least one of Shift, Ctrl or Alt is set; AltGr is not considered.
                        bool useHotKey = shift || ctrl || alt;
                    
                        SendText(perameter, continuous, shift, ctrl, alt, useHotKey); // HotKey for sendkeys doesn't like special characters 
                    }
                    catch (Exception ex)
                    {
                        // Failures while reading the button or sending are shown to the user
                        // instead of propagating, and the button refresh after the switch still
                        // runs.
                        ExceptionHandler.ShowException(ex);
                    }
                                
                    break;
                #endregion
                #region Use text from Button given by a Command Parameter

                // The parameter names a display object on the active page, and that object's text
                // is looked up and sent; a null result sends nothing.
                case Method.Button:
                    // Reads the same Parameter property as perameter above, with an empty-string
                    // default.
                    string buttonSearchName = GetPropertyValue(properties, ParameterProperty, "");
                    // The cast requires the active page's DisplayObjects to be a
                    // DisplayObjectCollectionClass; any other type throws InvalidCastException.
                    DisplayObjectCollectionClass coll = (DisplayObjectCollectionClass)Document.DisplayDocument.Display.ActivePage.DisplayObjects;
                    DisplayObjectCollectionHandler col = new DisplayObjectCollectionHandler(coll);
                    perameter = col.GetObjectTextByName(buttonSearchName, Document.DisplayDocument);
                    if (perameter != null)
                    {
                        if (spaceAfter)
                            perameter += " ";
                    
                        perameter = TextSender.RemoveSpecialCharacters(perameter); // HotKey for sendkeys doesn't like special characters 
                        perameter = CheckCasing(perameter);
                        SendText(perameter, continuous, shift, ctrl, alt, false);
                    }
                    break;
                #endregion
                // Both methods share one path. A parameter that is exactly one SendKeys syntax
                // character is sent as an escaped literal. Anything else is resolved to a virtual
                // key code and simulated with the modifier flags, including AltGr, which only this
                // path uses.
                case Method.HotKey:
                case Method.Combination:
                    #region HotKey or Send keys Method

                    foreach (string s in _oldKeyCombination) // for people who already have some saved sendkey combinations
                    {
                        if (perameter.Equals(s))
                        {
                            perameter = "{" + perameter + "}";
                            SendText(perameter, continuous, shift, ctrl, alt, false);
                            // Returning here skips the Caps Lock and Shift button refresh at the
                            // end of Execute.
                            return;
                        }
                    }

                    // GetVirtualKeyCode upper-cases the parameter first, so key names match
                    // regardless of case. This call does not go through SendText, so
                    // DesktopPlugin.Shift is not reset on this path.
                    _sendDialog.StartSimulateKeyboard(GetVirtualKeyCode(perameter), shift, ctrl, alt, altgr, continuous, Plugin.DisplayDocument);

                    break;

                #endregion
                #region Use a specified custom string

                // Sends the parameter itself as text. The space is appended before
                // RemoveSpecialCharacters runs, and casing from the plugin's Shift and Caps Lock
                // state is applied last.
                case Method.Custom:
                    if (spaceAfter)
                        perameter += " ";

                    perameter = TextSender.RemoveSpecialCharacters(perameter); // HotKey for sendkeys doesn't like special characters 
                    perameter = CheckCasing(perameter);
                    SendText(perameter, continuous, shift, ctrl, alt, false);
                    break;

                #endregion
            }

            Document.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ShowWhenCapsLockButtonType.ButtonTypeID); // recheck buttons since Caps-Lock toggles outside plugin too
            Document.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ShowWhenShiftButtonType.ButtonTypeID); // more plugins that need to be updated
        }


        /// <summary>
        /// Shows the configuration dialog and stores the chosen settings in the properties.
        /// </summary>
        public override bool ShowDialog(List<IProperty> properties)
        {
            // Reads the stored settings only to pre-fill the dialog; missing flags start unchecked
            // and a missing method starts at None.
            bool shift = GetPropertyValue(properties, ShiftProperty, false);
            bool ctrl = GetPropertyValue(properties, CtrlProperty, false);
            bool alt = GetPropertyValue(properties, AltProperty, false);
            bool altgr = GetPropertyValue(properties, AltGrProperty, false);
            bool continuous = GetPropertyValue(properties, ContinuousProperty, false);
            bool spaceAfter = GetPropertyValue(properties, SpaceAfterProperty, false);


            // A missing parameter reaches the dialog as null rather than as an empty string.
            string perameter = GetPropertyValue(properties, ParameterProperty, null);
            Method method = (Method)GetPropertyValue(properties, MethodProperty, (int)Method.None);

            // The active page's display objects are handed to the dialog along with the current
            // settings.
            DisplayObjectCollectionClass coll = (DisplayObjectCollectionClass)Document.DisplayDocument.Display.ActivePage.DisplayObjects;
            DisplayObjectCollectionHandler col = new DisplayObjectCollectionHandler(coll);
            PressKeyDialog pressKeyDialog = new PressKeyDialog(method, perameter, shift, ctrl, alt, altgr, continuous, spaceAfter, col);

            // The dialog title shows the command's Name.
            pressKeyDialog.DialogText = Name;

            if (pressKeyDialog.ShowDialog() == DialogResult.OK)
            {
                // The list is cleared only after the empty-parameter check, so returning false from
                // that check leaves the properties as they were.
                method = pressKeyDialog.Method;
                perameter = pressKeyDialog.Perameter;
                // every method except ThisButton needs a parameter
                if (perameter.Equals(string.Empty) && method != Method.ThisButton)
                {
                    return false;
                }

                // The list is rebuilt from scratch with eight entries, so any other property it
                // held is dropped. Numbers and booleans are stored as strings; for example, Custom
                // is saved as "3" and a checked Shift as "True".
                properties.Clear();
                properties.Add(new PropertyClass(MethodProperty, ((int)method).ToString()));
                properties.Add(new PropertyClass(ParameterProperty, perameter));
                properties.Add(new PropertyClass(ContinuousProperty, pressKeyDialog.Continuous.ToString()));
                properties.Add(new PropertyClass(ShiftProperty, pressKeyDialog.Shift.ToString()));
                properties.Add(new PropertyClass(CtrlProperty, pressKeyDialog.Ctrl.ToString()));
                properties.Add(new PropertyClass(AltProperty, pressKeyDialog.Alt.ToString()));
                properties.Add(new PropertyClass(AltGrProperty, pressKeyDialog.AltGr.ToString()));
                properties.Add(new PropertyClass(SpaceAfterProperty, pressKeyDialog.SpaceAfter.ToString()));

                // True tells the caller the properties were replaced; cancelling, or an empty
                // parameter outside ThisButton, gives false.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the current condition of the MethodProperty.
        /// </summary>
        public override string GetDetails(List<IProperty> properties)
        {
            // Uses the same defaults as ShowDialog, so an empty list reports as None.
            bool shift = GetPropertyValue(properties, ShiftProperty, false);
            bool ctrl = GetPropertyValue(properties, CtrlProperty, false);
            bool alt = GetPropertyValue(properties, AltProperty, false);
            bool altgr = GetPropertyValue(properties, AltGrProperty, false);
            bool continuous = GetPropertyValue(properties, ContinuousProperty, false);
            // SpaceAfter is NOT displayed, since it doesn't affect the functionality

            string perameter = GetPropertyValue(properties, ParameterProperty, null);
            Method method = (Method)GetPropertyValue(properties, MethodProperty, (int)Method.None);

            // Example: Custom with parameter "hi" and Shift and Ctrl set gives SendCustomText + "
            // hi+Shift+Ctrl". With Continuous also set, a space and the Contiuously resource text
            // follow.
            string details = string.Empty;

            switch (method)
            {
                // Both button methods show the same text and leave out the parameter, so a Button
                // command does not name its target object here.
                case Method.ThisButton:
                    details = details + DesktopResources.SendButtonText;
                    break;
                case Method.Button:
                    details = details + DesktopResources.SendButtonText;
                    break;
                case Method.Custom:
                    details = details + DesktopResources.SendCustomText;
                    details = details + " " + perameter;
                    break;
                case Method.Combination:
                    details = details + DesktopResources.SendCombination;
                    details = details + " " + perameter;
                    break;
                case Method.HotKey:
                    details = details + DesktopResources.SimulateKeyboardPress;
                    details = details + " " + perameter;
                    break;
                // None, or any stored integer outside the enum, ends up here.
                default:
                    details = details + "error";
                    break;
            }

            // Modifiers are appended without spaces, always in the order Shift, Ctrl, Alt, AltGr.
            if (shift)
                details = details + "+Shift";

            if (ctrl)
                details = details + "+Ctrl";

            if (alt)
                details = details + "+Alt";

            if (altgr)
                details = details + "+AltGr";

            if (continuous)
                details = details + " " + DesktopResources.Contiuously;

            return details;
        }

        /// <summary>
        /// Builds a SendKeys-style string by wrapping the text in one group per modifier, Shift
        /// innermost and Alt outermost: "ab" with Shift and Alt becomes "%(+(ab))". Continuous
        /// sending is handed to the dialog with the hotKey flag; otherwise the text is sent once
        /// through TextSender, as a hot key or as plain text.
        /// </summary>
        private void SendText(string textToSend, bool continuous, bool shift, bool ctrl, bool alt, bool hotKey)
        {
            if (_sendDialog == null)
            {
                _sendDialog = new DoContiuouslyDialog();
            }
            if (shift)
                textToSend = "+(" + textToSend + ")";
            if (ctrl)
                textToSend = "^(" + textToSend + ")";
            if (alt)
                textToSend = "%(" + textToSend + ")";

            if (continuous)
            {
                _sendDialog.StartSendKeys(textToSend, Document.DisplayDocument, hotKey, false);
            }
            else
            {
                if (hotKey)
                    TextSender.SendHotKey(textToSend, Document.DisplayDocument);
                else
                    TextSender.Send(textToSend, Document.DisplayDocument, false);
            }
            // Clears the one-shot Shift state after every send. For the capital to take effect,
            // CheckCasing must therefore run before SendText, as the text methods in Execute do.
            DesktopPlugin.Shift = false;
        }

        /// <summary>
        /// Applies the plugin-wide Shift and Caps Lock states. Shift upper-cases only the first
        /// character, and Caps Lock upper-cases the whole string, both culture-invariant. "hello"
        /// becomes "Hello" with Shift and "HELLO" with Caps Lock, and an empty string comes back
        /// unchanged.
        /// </summary>
        private string CheckCasing(string textToSend)
        {
            if (DesktopPlugin.Shift)
            {
                if (textToSend.Length > 1)
                {
                    textToSend = textToSend.Substring(0, 1).ToUpperInvariant() + textToSend.Substring(1);
                }
                else if (textToSend.Length > 0)
                {
                    textToSend = textToSend.Substring(0, 1).ToUpperInvariant();
                }
            }
            if (DesktopPlugin.CapsLock)
            {
                textToSend = textToSend.ToUpperInvariant();
            }
            return textToSend;
        }

        /// <summary>
        /// Maps a key name, matched after invariant upper-casing, to a Windows Forms Keys value and
        /// returns it as an int. Some names share a key: BREAK and PAUSE, NUM LOCK and NUMLOCK,
        /// ENTER and NUM ENTER. The VK_OEM_ names map to the matching Oem keys.
        /// </summary>
        private int GetVirtualKeyCode(string keyName)
        {
            Keys key;
            keyName = keyName.ToUpperInvariant();
            if (keyName.Equals("BACKSPACE"))
            {
                key = Keys.Back;
            }
            else if (keyName.Equals("BREAK"))
            {
                key = Keys.Pause;
            }
            else if (keyName.Equals("HELP"))
            {
                key = Keys.Help;
            }
            else if (keyName.Equals("CAPSLOCK"))
            {
                key = Keys.Capital;
            }
            else if (keyName.Equals("DOWN"))
            {
                key = Keys.Down;
            }
            else if (keyName.Equals("DELETE"))
            {
                key = Keys.Delete;
            }
            else if (keyName.Equals("END"))
            {
                key = Keys.End;
            }
            else if (keyName.Equals("ENTER"))
            {
                key = Keys.Return;
            }
            else if (keyName.Equals("ESC"))
            {
                key = Keys.Escape;
            }
            else if (keyName.Equals("F1"))
            {
                key = Keys.F1;
            }
            else if (keyName.Equals("F10"))
            {
                key = Keys.F10;
            }
            else if (keyName.Equals("F11"))
            {
                key = Keys.F11;
            }
            else if (keyName.Equals("F12"))
            {
                key = Keys.F12;
            }
            else if (keyName.Equals("F13"))
            {
                key = Keys.F13;
            }
            else if (keyName.Equals("F14"))
            {
                key = Keys.F14;
            }
            else if (keyName.Equals("F15"))
            {
                key = Keys.F15;
            }
            else if (keyName.Equals("F16"))
            {
                key = Keys.F16;
            }
            else if (keyName.Equals("F2"))
            {
                key = Keys.F2;
            }
            else if (keyName.Equals("F3"))
            {
                key = Keys.F3;
            }
            else if (keyName.Equals("F4"))
            {
                key = Keys.F4;
            }
            else if (keyName.Equals("F5"))
            {
                key = Keys.F5;
            }
            else if (keyName.Equals("F6"))
            {
                key = Keys.F6;
            }
            else if (keyName.Equals("F7"))
            {
                key = Keys.F7;
            }
            else if (keyName.Equals("F8"))
            {
                key = Keys.F8;
            }
            else if (keyName.Equals("F9"))
            {
                key = Keys.F9;
            }
            else if (keyName.Equals("HOME"))
            {
                key = Keys.Home;
            }
            else if (keyName.Equals("INSERT"))
            {
                key = Keys.Insert;
            }
            else if (keyName.Equals("LEFT"))
            {
                key = Keys.Left;
            }
            else if (keyName.Equals("PAUSE"))
            {
                key = Keys.Pause;
            }
            else if (keyName.Equals("PGDN"))
            {
                key = Keys.Next;
            }
            else if (keyName.Equals("PGUP"))
            {
                key = Keys.Prior;
            }
            else if (keyName.Equals("RIGHT"))
            {
                key = Keys.Right;
            }
            else if (keyName.Equals("SCROLLLOCK"))
            {
                key = Keys.Scroll;
            }
            else if (keyName.Equals("SPACE"))
            {
                key = Keys.Space;
            }
            else if (keyName.Equals("TAB"))
            {
                key = Keys.Tab;
            }
            else if (keyName.Equals("UP"))
            {
                key = Keys.Up;
            }
            else if (keyName.Equals("SHIFT"))
            {
                key = Keys.ShiftKey;
            }
            else if (keyName.Equals("CONTROL"))
            {
                key = Keys.ControlKey;
            }
            else if (keyName.Equals("ALT"))
            {
                key = Keys.Menu;
            }
            else if (keyName.Equals("PRINTSCREEN"))
            {
                key = Keys.Snapshot;
            }
            else if (keyName.Equals("NUM LOCK"))
            {
                key = Keys.NumLock;
            }
            else if (keyName.Equals("NUMLOCK"))
            {
                key = Keys.NumLock;
            }
            else if (keyName.Equals("NUM 0"))
            { 
                key = Keys.NumPad0;
            }
            else if (keyName.Equals("NUM 1"))
            {
                key = Keys.NumPad1;
            }
            else if (keyName.Equals("NUM 2"))
            {
                key = Keys.NumPad2;
            }
            else if (keyName.Equals("NUM 3"))
            {
                key = Keys.NumPad3;
            }
            else if (keyName.Equals("NUM 4"))
            {
                key = Keys.NumPad4;
            }
            else if (keyName.Equals("NUM 5"))
            {
                key = Keys.NumPad5;
            }
            else if (keyName.Equals("NUM 6"))
            {
                key = Keys.NumPad6;
            }
            else if (keyName.Equals("NUM 7"))
            {
                key = Keys.NumPad7;
            }
            else if (keyName.Equals("NUM 8"))
            {
                key = Keys.NumPad8;
            }
            else if (keyName.Equals("NUM 9"))
            {
                key = Keys.NumPad9;
            }
            else if (keyName.Equals("NUM *"))
            {
                key = Keys.Multiply;
            }
            else if (keyName.Equals("NUM +"))
            {
                key = Keys.Add;
            }
            else if (keyName.Equals("NUM ENTER"))
            {
                key = Keys.Return;
            }
            else if (keyName.Equals("NUM -"))
            {
                key = Keys.Subtract;
            }
            else if (keyName.Equals("NUM ,"))
            {
                key = Keys.Decimal;
            }
            else if (keyName.Equals("NUM /"))
            {
                key = Keys.Divide;
            }
            else if (keyName.Equals("VK_OEM_1"))
            {
                key = Keys.OemSemicolon;
            }
            else if (keyName.Equals("VK_OEM_2"))
            {
                key = Keys.OemQuestion;
            }
            else if (keyName.Equals("VK_OEM_3"))
            {
                key = Keys.Oemtilde;
            }
            else if (keyName.Equals("VK_OEM_4"))
            {
                key = Keys.OemOpenBrackets;
            }
            else if (keyName.Equals("VK_OEM_5"))
            {
                key = Keys.OemPipe;
            }
            else if (keyName.Equals("VK_OEM_6"))
            {
                key = Keys.OemCloseBrackets;
            }
            else if (keyName.Equals("VK_OEM_7"))
            {
                key = Keys.OemQuotes;
            }
            else if (keyName.Equals("VK_OEM_PLUS"))
            {
                key = Keys.Oemplus;
            }
            else if (keyName.Equals("VK_OEM_MINUS"))
            {
                key = Keys.OemMinus;
            }
            else if (keyName.Equals("VK_OEM_COMMA"))
            {
                key = Keys.Oemcomma;
            }
            else if (keyName.Equals("VK_OEM_PERIOD"))
            {
                key = Keys.OemPeriod;
            }

            else if (keyName.Equals("VK_OEM_102"))
            {
                key = Keys.OemBackslash;
            }
            else
            {
                // A name not in the list falls back to its first character alone, so "XYZ"
                // resolves as "X". That char is truncated to a byte before User.VkKeyScan is
                // called, and the result is cast to Keys unchanged. An empty name throws
                // IndexOutOfRangeException here.
                key = (Keys)User.VkKeyScan((byte)keyName[0]);
            }
            return (int)key;
        }
        #endregion
    }
}
