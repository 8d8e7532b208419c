namespace LanriNia.Communicator.ImePlugin.Properties {
    /// <summary>
    ///   En klasse til opslag i strenge med lokaliseringsforespørgsel m.m.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }
        
        /// <summary>
        ///   Returnerer caching ResourceManager-instansen, der er brugt af denne klasse.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LanriNia.Communicator.ImePlugin.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AbcNotSelected {
            get {
                return ResourceManager.GetString("AbcNotSelected", resourceCulture);
            }
        }

        internal static string Auto {
            get {
                return ResourceManager.GetString("Auto", resourceCulture);
            }
        }

        internal static string ByButtonType {
            get {
                return ResourceManager.GetString("ByButtonType", resourceCulture);
            }
        }

        internal static string CancelCompositionActionDescription {
            get {
                return ResourceManager.GetString("CancelCompositionActionDescription", resourceCulture);
            }
        }

        internal static string CancelCompositionActionName {
            get {
                return ResourceManager.GetString("CancelCompositionActionName", resourceCulture);
            }
        }

        internal static string CandidateListByttonTypeDescription {
            get {
                return ResourceManager.GetString("CandidateListByttonTypeDescription", resourceCulture);
            }
        }

        internal static string CandidateListByttonTypeName {
            get {
                return ResourceManager.GetString("CandidateListByttonTypeName", resourceCulture);
            }
        }

        internal static string CandidateListByttonTypeSetupViewText {
            get {
                return ResourceManager.GetString("CandidateListByttonTypeSetupViewText", resourceCulture);
            }
        }

        internal static string CandidateListSubGroup {
            get {
                return ResourceManager.GetString("CandidateListSubGroup", resourceCulture);
            }
        }

        internal static string CapitalSmallButtonTypeName {
            get {
                return ResourceManager.GetString("CapitalSmallButtonTypeName", resourceCulture);
            }
        }

        internal static string ChineseIMESubGroup {
            get {
                return ResourceManager.GetString("ChineseIMESubGroup", resourceCulture);
            }
        }

        internal static string CloseCandidateListActionDescription {
            get {
                return ResourceManager.GetString("CloseCandidateListActionDescription", resourceCulture);
            }
        }

        internal static string CloseCandidateListActionName {
            get {
                return ResourceManager.GetString("CloseCandidateListActionName", resourceCulture);
            }
        }

        internal static string CompleteCompositionActionDescription {
            get {
                return ResourceManager.GetString("CompleteCompositionActionDescription", resourceCulture);
            }
        }

        internal static string CompleteCompositionActionName {
            get {
                return ResourceManager.GetString("CompleteCompositionActionName", resourceCulture);
            }
        }

        internal static string CompositionSubGroup {
            get {
                return ResourceManager.GetString("CompositionSubGroup", resourceCulture);
            }
        }

        internal static string ConvertCompositionActionDescription {
            get {
                return ResourceManager.GetString("ConvertCompositionActionDescription", resourceCulture);
            }
        }

        internal static string ConvertCompositionActionName {
            get {
                return ResourceManager.GetString("ConvertCompositionActionName", resourceCulture);
            }
        }

        internal static string ConvertionModeButtonTypeDescription {
            get {
                return ResourceManager.GetString("ConvertionModeButtonTypeDescription", resourceCulture);
            }
        }

        internal static string ConvertionModeButtonTypeName {
            get {
                return ResourceManager.GetString("ConvertionModeButtonTypeName", resourceCulture);
            }
        }

        internal static string Digits123 {
            get {
                return ResourceManager.GetString("Digits123", resourceCulture);
            }
        }

        internal static string FullWidthAlphanumeric {
            get {
                return ResourceManager.GetString("FullWidthAlphanumeric", resourceCulture);
            }
        }

        internal static string FullWidthKatakana {
            get {
                return ResourceManager.GetString("FullWidthKatakana", resourceCulture);
            }
        }

        internal static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }

        internal static string HalfWidthAlphanumeric {
            get {
                return ResourceManager.GetString("HalfWidthAlphanumeric", resourceCulture);
            }
        }

        internal static string HalfWidthKatakana {
            get {
                return ResourceManager.GetString("HalfWidthKatakana", resourceCulture);
            }
        }

        internal static string Hiragana {
            get {
                return ResourceManager.GetString("Hiragana", resourceCulture);
            }
        }

        internal static string ImeOff {
            get {
                return ResourceManager.GetString("ImeOff", resourceCulture);
            }
        }

        internal static string ImeOn {
            get {
                return ResourceManager.GetString("ImeOn", resourceCulture);
            }
        }

        internal static string ImeOnOffActionDescription {
            get {
                return ResourceManager.GetString("ImeOnOffActionDescription", resourceCulture);
            }
        }

        internal static string ImeOnOffActionName {
            get {
                return ResourceManager.GetString("ImeOnOffActionName", resourceCulture);
            }
        }

        internal static string ImeOnOffButtonTypeDescription {
            get {
                return ResourceManager.GetString("ImeOnOffButtonTypeDescription", resourceCulture);
            }
        }

        internal static string ImeOnOffButtonTypeName {
            get {
                return ResourceManager.GetString("ImeOnOffButtonTypeName", resourceCulture);
            }
        }

        internal static string ImePluginDescription {
            get {
                return ResourceManager.GetString("ImePluginDescription", resourceCulture);
            }
        }

        internal static string ImePluginName {
            get {
                return ResourceManager.GetString("ImePluginName", resourceCulture);
            }
        }

        internal static string ImeRigthActionDescription {
            get {
                return ResourceManager.GetString("ImeRigthActionDescription", resourceCulture);
            }
        }

        internal static string IMESendKeysActionDescription {
            get {
                return ResourceManager.GetString("IMESendKeysActionDescription", resourceCulture);
            }
        }

        internal static string IMESendKeysActionName {
            get {
                return ResourceManager.GetString("IMESendKeysActionName", resourceCulture);
            }
        }

        internal static string ImeSettings {
            get {
                return ResourceManager.GetString("ImeSettings", resourceCulture);
            }
        }

        internal static string ImeSettingsDescription {
            get {
                return ResourceManager.GetString("ImeSettingsDescription", resourceCulture);
            }
        }

        internal static string InputModeButtonDescription {
            get {
                return ResourceManager.GetString("InputModeButtonDescription", resourceCulture);
            }
        }

        internal static string InputModeButtonName {
            get {
                return ResourceManager.GetString("InputModeButtonName", resourceCulture);
            }
        }

        internal static string JapaneseBigKeyboardButtonTypeDescription {
            get {
                return ResourceManager.GetString("JapaneseBigKeyboardButtonTypeDescription", resourceCulture);
            }
        }

        internal static string JapaneseBigKeyboardButtonTypeName {
            get {
                return ResourceManager.GetString("JapaneseBigKeyboardButtonTypeName", resourceCulture);
            }
        }

        internal static string JapaneseSmallKeyboardButtonTypeDescription {
            get {
                return ResourceManager.GetString("JapaneseSmallKeyboardButtonTypeDescription", resourceCulture);
            }
        }

        internal static string JapaneseSmallKeyboardButtonTypeName {
            get {
                return ResourceManager.GetString("JapaneseSmallKeyboardButtonTypeName", resourceCulture);
            }
        }

        internal static string Kana {
            get {
                return ResourceManager.GetString("Kana", resourceCulture);
            }
        }

        internal static string Kana25KeyboardKeyButtonTypeDescription {
            get {
                return ResourceManager.GetString("Kana25KeyboardKeyButtonTypeDescription", resourceCulture);
            }
        }

        internal static string Kana25KeyboardKeyButtonTypeName {
            get {
                return ResourceManager.GetString("Kana25KeyboardKeyButtonTypeName", resourceCulture);
            }
        }

        internal static string Kana25SelectedPageButtonTypName {
            get {
                return ResourceManager.GetString("Kana25SelectedPageButtonTypName", resourceCulture);
            }
        }

        internal static string Kana50KeyboardSetPageAction {
            get {
                return ResourceManager.GetString("Kana50KeyboardSetPageAction", resourceCulture);
            }
        }

        internal static string Kana50KeyboardSetPageActionDescription {
            get {
                return ResourceManager.GetString("Kana50KeyboardSetPageActionDescription", resourceCulture);
            }
        }

        internal static string Kana50SelectedPageButtonType {
            get {
                return ResourceManager.GetString("Kana50SelectedPageButtonType", resourceCulture);
            }
        }

        internal static string KanaKeyboardSubGroup {
            get {
                return ResourceManager.GetString("KanaKeyboardSubGroup", resourceCulture);
            }
        }

        internal static string KanaLargePageButtonTypeDescription {
            get {
                return ResourceManager.GetString("KanaLargePageButtonTypeDescription", resourceCulture);
            }
        }

        internal static string KanaLargePageButtonTypeName {
            get {
                return ResourceManager.GetString("KanaLargePageButtonTypeName", resourceCulture);
            }
        }

        internal static string KanaPage1 {
            get {
                return ResourceManager.GetString("KanaPage1", resourceCulture);
            }
        }

        internal static string KanaPage2 {
            get {
                return ResourceManager.GetString("KanaPage2", resourceCulture);
            }
        }

        internal static string KanaPage3 {
            get {
                return ResourceManager.GetString("KanaPage3", resourceCulture);
            }
        }

        internal static string Keyboards {
            get {
                return ResourceManager.GetString("Keyboards", resourceCulture);
            }
        }

        internal static string KeyboardStateGroup {
            get {
                return ResourceManager.GetString("KeyboardStateGroup", resourceCulture);
            }
        }

        internal static string KeyboardStateIndicatorDescription {
            get {
                return ResourceManager.GetString("KeyboardStateIndicatorDescription", resourceCulture);
            }
        }

        internal static string KeyboardSubGroup {
            get {
                return ResourceManager.GetString("KeyboardSubGroup", resourceCulture);
            }
        }

        internal static string LowerCaseButtonTypeName {
            get {
                return ResourceManager.GetString("LowerCaseButtonTypeName", resourceCulture);
            }
        }

        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }

        internal static string Numbers {
            get {
                return ResourceManager.GetString("Numbers", resourceCulture);
            }
        }

        internal static string OneDown {
            get {
                return ResourceManager.GetString("OneDown", resourceCulture);
            }
        }

        internal static string OneUp {
            get {
                return ResourceManager.GetString("OneUp", resourceCulture);
            }
        }

        internal static string OpenImeSettingsDialogActionDescription {
            get {
                return ResourceManager.GetString("OpenImeSettingsDialogActionDescription", resourceCulture);
            }
        }

        internal static string OpenImeSettingsDialogActionName {
            get {
                return ResourceManager.GetString("OpenImeSettingsDialogActionName", resourceCulture);
            }
        }

        internal static string Page {
            get {
                return ResourceManager.GetString("Page", resourceCulture);
            }
        }

        internal static string Page1Page2 {
            get {
                return ResourceManager.GetString("Page1Page2", resourceCulture);
            }
        }

        internal static string PageDown {
            get {
                return ResourceManager.GetString("PageDown", resourceCulture);
            }
        }

        internal static string PageUp {
            get {
                return ResourceManager.GetString("PageUp", resourceCulture);
            }
        }

        internal static string PluginPropertiesText {
            get {
                return ResourceManager.GetString("PluginPropertiesText", resourceCulture);
            }
        }

        internal static string PressKanaKeyboardKeyActionDescription {
            get {
                return ResourceManager.GetString("PressKanaKeyboardKeyActionDescription", resourceCulture);
            }
        }

        internal static string PressKanaKeyboardKeyActionName {
            get {
                return ResourceManager.GetString("PressKanaKeyboardKeyActionName", resourceCulture);
            }
        }

        internal static string QwertyCapital {
            get {
                return ResourceManager.GetString("QwertyCapital", resourceCulture);
            }
        }

        internal static string QwertySmall {
            get {
                return ResourceManager.GetString("QwertySmall", resourceCulture);
            }
        }

        internal static string ReadingStringButtonTypeDescription {
            get {
                return ResourceManager.GetString("ReadingStringButtonTypeDescription", resourceCulture);
            }
        }

        internal static string ReadingStringButtonTypeName {
            get {
                return ResourceManager.GetString("ReadingStringButtonTypeName", resourceCulture);
            }
        }

        internal static string RomajiKanaButtonTypeName {
            get {
                return ResourceManager.GetString("RomajiKanaButtonTypeName", resourceCulture);
            }
        }

        internal static string ScrollCandidateListActionDescription {
            get {
                return ResourceManager.GetString("ScrollCandidateListActionDescription", resourceCulture);
            }
        }

        internal static string ScrollCandidateListActionName {
            get {
                return ResourceManager.GetString("ScrollCandidateListActionName", resourceCulture);
            }
        }

        internal static string SelectCandidateActionDescription {
            get {
                return ResourceManager.GetString("SelectCandidateActionDescription", resourceCulture);
            }
        }

        internal static string SelectCandidateActionName {
            get {
                return ResourceManager.GetString("SelectCandidateActionName", resourceCulture);
            }
        }

        internal static string SetConvertionModeActionDescription {
            get {
                return ResourceManager.GetString("SetConvertionModeActionDescription", resourceCulture);
            }
        }

        internal static string SetConvertionModeActionName {
            get {
                return ResourceManager.GetString("SetConvertionModeActionName", resourceCulture);
            }
        }

        internal static string SetHiraganaLargePagActionDescription {
            get {
                return ResourceManager.GetString("SetHiraganaLargePagActionDescription", resourceCulture);
            }
        }

        internal static string SetHiraganaLargeActionName {
            get {
                return ResourceManager.GetString("SetHiraganaLargeActionName", resourceCulture);
            }
        }

        internal static string SetInputTypeActionDescription {
            get {
                return ResourceManager.GetString("SetInputTypeActionDescription", resourceCulture);
            }
        }

        internal static string SetInputTypeActionName {
            get {
                return ResourceManager.GetString("SetInputTypeActionName", resourceCulture);
            }
        }

        internal static string SetKana25PageActionDescription {
            get {
                return ResourceManager.GetString("SetKana25PageActionDescription", resourceCulture);
            }
        }

        internal static string SetKana25PageActionName {
            get {
                return ResourceManager.GetString("SetKana25PageActionName", resourceCulture);
            }
        }

        internal static string SetKanaKeyboardModeActionDescription {
            get {
                return ResourceManager.GetString("SetKanaKeyboardModeActionDescription", resourceCulture);
            }
        }

        internal static string SetKanaKeyboardModeActionName {
            get {
                return ResourceManager.GetString("SetKanaKeyboardModeActionName", resourceCulture);
            }
        }

        internal static string SettingsSubGroupName {
            get {
                return ResourceManager.GetString("SettingsSubGroupName", resourceCulture);
            }
        }

        internal static string Signs {
            get {
                return ResourceManager.GetString("Signs", resourceCulture);
            }
        }

        internal static string SmallAbc {
            get {
                return ResourceManager.GetString("SmallAbc", resourceCulture);
            }
        }

        internal static string SpecialCharacters {
            get {
                return ResourceManager.GetString("SpecialCharacters", resourceCulture);
            }
        }

        internal static string SymbolsButtonTypeName {
            get {
                return ResourceManager.GetString("SymbolsButtonTypeName", resourceCulture);
            }
        }

        internal static string ToggleAutoNone {
            get {
                return ResourceManager.GetString("ToggleAutoNone", resourceCulture);
            }
        }

        internal static string ToggleKanaPage1Page2 {
            get {
                return ResourceManager.GetString("ToggleKanaPage1Page2", resourceCulture);
            }
        }

        internal static string ToggleLetterCapitalSmall {
            get {
                return ResourceManager.GetString("ToggleLetterCapitalSmall", resourceCulture);
            }
        }

        internal static string ToggleOnOff {
            get {
                return ResourceManager.GetString("ToggleOnOff", resourceCulture);
            }
        }

        internal static string ToggleRomajiKana {
            get {
                return ResourceManager.GetString("ToggleRomajiKana", resourceCulture);
            }
        }

        internal static string ToHiraganaActionDescription {
            get {
                return ResourceManager.GetString("ToHiraganaActionDescription", resourceCulture);
            }
        }

        internal static string ToHiraganaActionName {
            get {
                return ResourceManager.GetString("ToHiraganaActionName", resourceCulture);
            }
        }

        internal static string ToKatakanaActionDescription {
            get {
                return ResourceManager.GetString("ToKatakanaActionDescription", resourceCulture);
            }
        }

        internal static string ToKatakanaActionName {
            get {
                return ResourceManager.GetString("ToKatakanaActionName", resourceCulture);
            }
        }

        internal static string ToMessageWindow {
            get {
                return ResourceManager.GetString("ToMessageWindow", resourceCulture);
            }
        }

        internal static string ToOtherApplication {
            get {
                return ResourceManager.GetString("ToOtherApplication", resourceCulture);
            }
        }

        internal static string ToPreviousValue {
            get {
                return ResourceManager.GetString("ToPreviousValue", resourceCulture);
            }
        }

        internal static string TurnOff {
            get {
                return ResourceManager.GetString("TurnOff", resourceCulture);
            }
        }

        internal static string TurnOn {
            get {
                return ResourceManager.GetString("TurnOn", resourceCulture);
            }
        }

        internal static string UpperAbc {
            get {
                return ResourceManager.GetString("UpperAbc", resourceCulture);
            }
        }

        internal static string UpperCaseButtonTypeName {
            get {
                return ResourceManager.GetString("UpperCaseButtonTypeName", resourceCulture);
            }
        }
        
        internal static string ImeRightActionName {
            get {
                return ResourceManager.GetString("ImeRightActionName", resourceCulture);
            }
        }
    }
}
