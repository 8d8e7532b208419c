/*
 * Implements a plugin command that switches the keyboard mode held in Document.KeyBoardMode. It
 * uses either a fixed mode saved in its single ImeKeyboardMode property or, when that property is
 * Button (0, also the fallback passed to GetPropertyValue), the type of the button that was
 * pressed. Execute picks the path, and the helpers write the mode and turn the IME on for kana.
 * UpdateButtons then asks the document to refresh the related button types so they draw from the
 * new mode. ShowDialog edits the stored property through a dialog, and GetDetails turns it into a
 * resource string for display.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.ImePlugin.ButtonTypes;
using LanriNia.Communicator.ImePlugin.Dialogs;

namespace LanriNia.Communicator.ImePlugin.Actions
{
    internal class SetKeyBoardModeAction : PluginCommandClass<ImePlugin>
    {
        /// <summary>
        /// Fixed GUID string handed to the base constructor as this command's identity.
        /// </summary>
        static public string CommandID { get { return "{A35A6E39-18CE-4274-BB7A-C37AA0D7F20E}"; } }

        /// <summary>
        /// Property name under which the chosen mode is stored as the integer value of a
        /// KanaKeyBoardMode.
        /// </summary>
        public const string TypeProperty = "ImeKeyboardMode";

        public SetKeyBoardModeAction()
            : base(SetKeyBoardModeAction.CommandID,
                    Properties.Resources.SetKanaKeyboardModeActionName,
                    Properties.Resources.SetKanaKeyboardModeActionDescription,
                    Properties.Resources.ImePluginName,
                    Properties.Resources.KeyboardSubGroup)
        {
            HasDialog = true;
            // These six IDs are the ones SetKeyboardContentFromButton recognises: four map to one
            // mode each and two both map to Kana.
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add("{D581C47F-4FF0-4f0e-A4A4-5AE90AA3F8A3}");
            ConnectedButtonTypeIDs.Add("{650C5424-7A60-44e4-B6C6-49C27A4741E0}");
            ConnectedButtonTypeIDs.Add("{81A194EF-3058-4df4-BF2E-F49ED246C26E}");
            ConnectedButtonTypeIDs.Add("{8D17E1EF-BD0C-484f-898E-175C8D42AC99}");
            ConnectedButtonTypeIDs.Add("{8FB9359B-7577-4ccf-AE81-564D4AC27A27}");
            ConnectedButtonTypeIDs.Add("{B01FED7A-5177-4549-A911-815652EA2DD2}");
        }

        public override void Execute(List<IProperty> properties)
        {
            // The fallback 0 casts to Button. An integer that names no mode casts to an unnamed
            // value that SetSpesificKeyboardContent matches to no case, so the mode stays as it
            // was.
            KanaKeyBoardMode properyKeyBoardMode = (KanaKeyBoardMode)GetPropertyValue(properties, TypeProperty, 0);

            if (properyKeyBoardMode == KanaKeyBoardMode.Button)
            {
                SetKeyboardContentFromButton();
            }
            else
            {
                SetSpesificKeyboardContent(properyKeyBoardMode);
            }

            // Runs on both paths, so the buttons are refreshed even when the mode did not change.
            UpdateButtons();
        }

        /// <summary>
        /// Chooses the mode from the pressed button's type ID, and each match returns at once. An
        /// ID not in the list falls through to Kana with the IME on, the same result as the two
        /// kana IDs.
        /// </summary>
        private void SetKeyboardContentFromButton()
        {
            try
            {
                // If this property chain or a later call throws, for example because a link in it
                // is null, the catch sets Kana but does not call TurnImeOn.
                string properyButtonTypeID = Document.DisplayDocument.PressedButton.ButtonType.ButtonTypeID;

                if (properyButtonTypeID.Equals("{81A194EF-3058-4df4-BF2E-F49ED246C26E}"))
                {
                    Document.KeyBoardMode = KanaKeyBoardMode.QwertySmall;
                    return;
                }
                if (properyButtonTypeID.Equals("{650C5424-7A60-44e4-B6C6-49C27A4741E0}"))
                {
                    Document.KeyBoardMode = KanaKeyBoardMode.QwertyCapital;
                    return;
                }
                if (properyButtonTypeID.Equals("{D581C47F-4FF0-4f0e-A4A4-5AE90AA3F8A3}"))
                {
                    Document.KeyBoardMode = KanaKeyBoardMode.Number;
                    return;
                }
                if (properyButtonTypeID.Equals("{8D17E1EF-BD0C-484f-898E-175C8D42AC99}"))
                {
                    Document.KeyBoardMode = KanaKeyBoardMode.SpecialChar;
                    return;
                }

                if (properyButtonTypeID.Equals("{8FB9359B-7577-4ccf-AE81-564D4AC27A27}") ||
                    properyButtonTypeID.Equals("{B01FED7A-5177-4549-A911-815652EA2DD2}"))
                {

                    Document.KeyBoardMode = KanaKeyBoardMode.Kana;
                    Document.ImeHandler.TurnImeOn();
                    return;
                }

                Document.KeyBoardMode = KanaKeyBoardMode.Kana;
                Document.ImeHandler.TurnImeOn();
            }
            catch (Exception)
            {
                Document.KeyBoardMode = KanaKeyBoardMode.Kana;
            }
        }

        /// <summary>
        /// Asks the document to refresh twelve button types, named by a static ButtonTypeID or a
        /// literal ID. It changes no mode itself, so it must run after the mode has been written.
        /// </summary>
        private void UpdateButtons()
        {
            Document.UpdateButtons(Kana50KeyboardKeyButtonType.ButtonTypeID);
            Document.UpdateButtons(Kana25KeyboardKeyButtonType.ButtonTypeID);
            Document.UpdateButtons("{D581C47F-4FF0-4f0e-A4A4-5AE90AA3F8A3}");
            Document.UpdateButtons("{8D17E1EF-BD0C-484f-898E-175C8D42AC99}");
            Document.UpdateButtons("{650C5424-7A60-44e4-B6C6-49C27A4741E0}");
            Document.UpdateButtons("{81A194EF-3058-4df4-BF2E-F49ED246C26E}");
            Document.UpdateButtons("{9A2A8A07-E3E7-448d-9D0A-CD019957FC54}");
            Document.UpdateButtons("{8FB9359B-7577-4ccf-AE81-564D4AC27A27}");
            Document.UpdateButtons(KanaLargeKeyboardKeyButtonType.ButtonTypeID);
            Document.UpdateButtons("{6CBE644A-9082-40cf-95E7-D14EE7DF1D75}");
            Document.UpdateButtons(KanaLargePageButtonType.ButtonTypeID);
            Document.UpdateButtons(IsImeOnButtonType.ButtonTypeID);
        }

        /// <summary>
        /// Fixed modes go straight into Document.KeyBoardMode, and only Kana also turns the IME on.
        /// The toggle values compute the next mode from the current one, while ToPreviousValue lets
        /// the document restore its earlier mode. Button never reaches here because Execute
        /// branches on it first.
        /// </summary>
        private void SetSpesificKeyboardContent(KanaKeyBoardMode mode)
        {
            switch (mode)
            {
                case KanaKeyBoardMode.Kana:
                    Document.KeyBoardMode = KanaKeyBoardMode.Kana;
                    Document.ImeHandler.TurnImeOn();
                    break;
                case KanaKeyBoardMode.Number:
                    Document.KeyBoardMode = KanaKeyBoardMode.Number;
                    break;
                case KanaKeyBoardMode.QwertyCapital:
                    Document.KeyBoardMode = KanaKeyBoardMode.QwertyCapital;
                    break;
                case KanaKeyBoardMode.QwertySmall:
                    Document.KeyBoardMode = KanaKeyBoardMode.QwertySmall;
                    break;
                case KanaKeyBoardMode.SpecialChar:
                    Document.KeyBoardMode = KanaKeyBoardMode.SpecialChar;
                    break;
                case KanaKeyBoardMode.TogglCapitalSmall:
                    ToggleCapitalSmall();
                    break;
                case KanaKeyBoardMode.ToPreviousValue:
                    Document.SetBackToOldKeyboardMode();
                    break;
                case KanaKeyBoardMode.ToggleRomajiKana:
                    ToggleRomajiKana();
                    break;
            }
        }

        /// <summary>
        /// From Kana it goes to QwertyCapital, and from either Qwerty mode it goes to Kana with the
        /// IME on. Any other mode, such as Number, also goes to Kana with the IME on. Example:
        /// starting from Number, three calls give Kana, then QwertyCapital, then Kana.
        /// </summary>
        private void ToggleRomajiKana()
        {
            if (Document.KeyBoardMode != KanaKeyBoardMode.Kana && Document.KeyBoardMode != KanaKeyBoardMode.QwertyCapital && Document.KeyBoardMode != KanaKeyBoardMode.QwertySmall)
            {
                Document.KeyBoardMode = KanaKeyBoardMode.Kana;
                Document.KeyBoardMode = KanaKeyBoardMode.Kana;
                Document.ImeHandler.TurnImeOn();
                return;
            }

            if (Document.KeyBoardMode == KanaKeyBoardMode.Kana)
            {
                Document.KeyBoardMode = KanaKeyBoardMode.QwertyCapital;
                Document.KeyBoardMode = KanaKeyBoardMode.QwertyCapital;
                return;
            }
            if (Document.KeyBoardMode == KanaKeyBoardMode.QwertySmall || Document.KeyBoardMode == KanaKeyBoardMode.QwertyCapital)
            {
                Document.KeyBoardMode = KanaKeyBoardMode.Kana;
                Document.KeyBoardMode = KanaKeyBoardMode.Kana;
                Document.ImeHandler.TurnImeOn();
                return;
            }
        }

        /// <summary>
        /// Flips between QwertyCapital and QwertySmall, and from any other mode it starts at
        /// QwertySmall. Example: two calls starting from Kana end on QwertyCapital.
        /// </summary>
        private void ToggleCapitalSmall()
        {
            if (Document.KeyBoardMode != KanaKeyBoardMode.QwertyCapital && Document.KeyBoardMode != KanaKeyBoardMode.QwertySmall)
            {
                Document.KeyBoardMode = KanaKeyBoardMode.QwertySmall;
                return;
            }
            if (Document.KeyBoardMode == KanaKeyBoardMode.QwertyCapital)
            {
                Document.KeyBoardMode = KanaKeyBoardMode.QwertySmall;
                return;
            }
            Document.KeyBoardMode = KanaKeyBoardMode.QwertyCapital;
        }

        /// <summary>
        /// Seeds the dialog with the stored mode. Only on OK does it replace the whole property
        /// list with one ImeKeyboardMode entry holding the chosen mode as an integer string, for
        /// example "4" for Number, and return true. Cancelling leaves the list untouched and
        /// returns false.
        /// </summary>
        public override bool ShowDialog(List<IProperty> properties)
        {
            SetKeyboardModeActionDialog dlg = new SetKeyboardModeActionDialog();

            dlg.DialogText = Name;
            dlg.SmallKeyBoardMode = (KanaKeyBoardMode)GetPropertyValue(properties, TypeProperty, 0);

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                properties.Clear();
                properties.Add(new PluginBase.PropertyClass(TypeProperty, ((int)dlg.SmallKeyBoardMode).ToString()));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the resource text for the stored mode, or an empty string for an integer that
        /// names no mode.
        /// </summary>
        public override string GetDetails(List<IProperty> properties)
        {
            KanaKeyBoardMode value = (KanaKeyBoardMode)GetPropertyValue(properties, TypeProperty, 0);

            switch (value)
            {
                case KanaKeyBoardMode.Button:
                    return Properties.Resources.ByButtonType;
                case KanaKeyBoardMode.Kana:
                    return Properties.Resources.Kana;
                case KanaKeyBoardMode.Number:
                    return Properties.Resources.Numbers;
                case KanaKeyBoardMode.QwertyCapital:
                    return Properties.Resources.QwertyCapital;
                case KanaKeyBoardMode.QwertySmall:
                    return Properties.Resources.QwertySmall;
                case KanaKeyBoardMode.SpecialChar:
                    return Properties.Resources.SpecialCharacters;
                case KanaKeyBoardMode.TogglCapitalSmall:
                    return Properties.Resources.ToggleLetterCapitalSmall;
                case KanaKeyBoardMode.ToPreviousValue:
                    return Properties.Resources.ToPreviousValue;
                case KanaKeyBoardMode.ToggleRomajiKana:
                    return Properties.Resources.ToggleRomajiKana;
            }

            return string.Empty;
        }
    }
}
