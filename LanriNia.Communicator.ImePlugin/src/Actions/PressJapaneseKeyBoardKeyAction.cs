/*
 * Handles a press of an on-screen keyboard key button by sending the button's text somewhere,
 * chosen by a stored PressType property. Execute takes the pressed button from the display
 * document, PressKeyboardKey routes by button type, and PressKey picks the target: the previously
 * active application, TextSender while the IME is on, or else the active message window.
 * Large-kana buttons also have every button of their type updated after the press. ShowDialog
 * edits the PressType choice, and GetDetails turns it into a short label.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using LanriNia.Communicator.ImePlugin.ButtonTypes;
using LanriNia.Communicator.ImePlugin.Dialogs;
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.ImePlugin.Actions
{
    class PressJapaneseKeyBoardKeyAction : PluginCommandClass<ImePlugin>
    {
        /// <summary>
        /// Fixed command ID; the keyboard button types list it as their default command.
        /// </summary>
        public const string CommandID = "{9EAF0A1D-0631-4544-BBFA-EF4934E3653F}";
        /// <summary>
        /// Key under which the PressType choice is stored, as its integer value written as a
        /// string.
        /// </summary>
        public const string TypeProperty = "PressType";
		/// <summary>
		/// Win32 GetKeyState returns a 16-bit state whose low bit is the toggle state for keys such
		/// as Caps Lock.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern short GetKeyState(int keyCode);

        public PressJapaneseKeyBoardKeyAction()
            : base(CommandID, Resources.PressKanaKeyboardKeyActionName, Resources.PressKanaKeyboardKeyActionDescription,
                Resources.ImePluginName, Resources.KeyboardSubGroup)
        {
            ButtonOnlyCommand = true;
            HasDialog = true;
            // Button types this command can be connected to; PressKeyboardKey also recognises one
            // further literal type ID.
            ConnectedButtonTypeIDs = new System.Collections.Generic.List<string>
                                         {
                                             Kana50KeyboardKeyButtonType.ButtonTypeID,
											 KanaLargeKeyboardKeyButtonType.ButtonTypeID,
											 Kana25KeyboardKeyButtonType.ButtonTypeID,
                                         };
            
        }


        /// <summary>
        /// Does nothing when the display document has no pressed button.
        /// </summary>
        public override void Execute(System.Collections.Generic.List<IProperty> properties)
        {
            var button = Document.DisplayDocument.PressedButton;
            if (button != null)
            {
                PressKeyboardKey(button, properties);
            }
        }

        private void PressKeyboardKey(DisplayButton button, System.Collections.Generic.List<IProperty> properties)
        {
            // Only the large-kana type takes a different path; the Kana50 ID, the literal ID and
            // every other type, Kana25 included, all go straight to PressKey.
            if ((button.ButtonType.ButtonTypeID == Kana50KeyboardKeyButtonType.ButtonTypeID) || 
				button.ButtonType.ButtonTypeID == "{9CF14461-8749-4fa4-B704-F27BE04D3ED4}")
            {
                PressKey(button, properties);
            }
            else if (button.ButtonType.ButtonTypeID == KanaLargeKeyboardKeyButtonType.ButtonTypeID)
            {
                PressBigButtonKanaKey(button, properties);
            }
            else
            {
                PressKey(button, properties);
            }    
        }

        private void PressBigButtonKanaKey(DisplayButton button, System.Collections.Generic.List<IProperty> properties)
        {
            PressKey(button, properties);
            // The update runs after the key has been sent, so it sees whatever state the press
            // left in the document.
            Document.UpdateButtons(KanaLargeKeyboardKeyButtonType.ButtonTypeID);
        }

        private void PressKey(DisplayButton button, System.Collections.Generic.List<IProperty> properties)
        {
            // Keys with empty text, which the layout lookups return for gaps and placeholders,
            // send nothing.
            var text = button.TextObject.Text;
            if (!text.Equals(String.Empty))
            {
                // A missing property falls back to 0 before the cast to PressType.
                var type = (PressType) GetPropertyValue(properties, TypeProperty, 0);
                if (type == PressType.ToOtherApplication)
                {
                    // Sends the text to the previous active application.
                    Document.DisplayDocument.Application.Tools.Window.ActivatePrevious();
                    DoSendText(text);
                }
                else
                {
                    // Sends the text to the IME Assistant message window.
                    if (Document.ImeHandler.GetIsImeOn())
                    {
                        DoSendText(text);
                        return;
                    }

                   
                    // Case is adjusted only when the program language is PinYin; for example "a"
                    // with Caps Lock on becomes "A", using zh-Hans casing rules.
                    if (Document.DisplayDocument.Application.ProgramLanguage == Language.PinYin)
                    {
                        var longValue = GetKeyState((int)Keys.CapsLock);
                        // isOn is true for any nonzero state, because the 0xffff mask keeps all 16
                        // bits; a toggled Caps Lock sets the low bit.
                        var isOn = !(((ushort)longValue & 0xffff) == 0);
                        if (isOn)
                        {
                            text = text.ToUpper(new CultureInfo("zh-Hans", false));
                        }
                    }

                    // The text is written with two empty strings as the remaining arguments.
                    Document.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Write(text, "", "");
                }
            }
        }
        
        /// <summary>
        /// Only single-character text is escaped; for example "+" is sent as "{+}", while "a+b" is
        /// sent unchanged.
        /// </summary>
        private void DoSendText(String textToSend)
        {
            if (textToSend.Length == 1)
            {
                textToSend = RemoveSpecialCharacters(textToSend);
            }
            TextSender.Send(textToSend, Document.DisplayDocument, false);
        }
    

        /// <summary>
        /// Starts the dialog from the stored choice. On OK it replaces the entire property list
        /// with the single PressType entry and returns true; on any other result the list is left
        /// untouched and false is returned.
        /// </summary>
        public override bool ShowDialog(System.Collections.Generic.List<IProperty> properties)
        {
            var dialog = new PressJapaneseKeyBoardKeyActionDialog();
            dialog.DialogText = Name;
            dialog.Type = (PressType) GetPropertyValue(properties, TypeProperty, 0);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                properties.Clear();
                properties.Add(new PropertyClass(TypeProperty, ((int) dialog.Type).ToString()));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Any value other than ToOtherApplication, including an unset property, gives the
        /// message-window label.
        /// </summary>
        public override string GetDetails(System.Collections.Generic.List<IProperty> properties)
        {
            var type = (PressType) GetPropertyValue(properties, TypeProperty, 0);
            if (type == PressType.ToOtherApplication)
            {
                return Resources.ToOtherApplication;
            }
            return Resources.ToMessageWindow;
        }

        /// <summary>
        /// Wraps each listed character in braces and copies all other characters as they are; for
        /// example "%" becomes "{%}".
        /// </summary>
        private String RemoveSpecialCharacters(String text)
        {
            var specialCharacters = new[]
                                    {
                                        '{', '}', '(', ')', '[', ']', '+', '^', '%', '~', '"'
                                    };
            var result = "";
            foreach (var character in text)
            {
                if (Array.IndexOf(specialCharacters, character) != -1)
                {
                    result += "{" + character + "}";
                }
                else
                {
                    result += character;
                }
            }
            return result;
        }
    }
}
