namespace LanriNia.Communicator.TextFiles.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class TextFilesResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TextFilesResource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LanriNia.Communicator.TextFiles.Properties.TextFilesResource", typeof(TextFilesResource).Assembly);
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
        
        internal static string Ascenidng {
            get {
                return ResourceManager.GetString("Ascenidng", resourceCulture);
            }
        }
        
        internal static string AskForSave {
            get {
                return ResourceManager.GetString("AskForSave", resourceCulture);
            }
        }
        
        internal static string AskForSavePopupSubGroup {
            get {
                return ResourceManager.GetString("AskForSavePopupSubGroup", resourceCulture);
            }
        }
        
        internal static string CancelSaveAs {
            get {
                return ResourceManager.GetString("CancelSaveAs", resourceCulture);
            }
        }
        
        internal static string CancelSaveAsDescription {
            get {
                return ResourceManager.GetString("CancelSaveAsDescription", resourceCulture);
            }
        }
        
        internal static string CommandMustBeUsedOnTextFilesButtonType {
            get {
                return ResourceManager.GetString("CommandMustBeUsedOnTextFilesButtonType", resourceCulture);
            }
        }
        
        internal static string DefaultFileName {
            get {
                return ResourceManager.GetString("DefaultFileName", resourceCulture);
            }
        }
        
        internal static string DeleteSelectedTextFile {
            get {
                return ResourceManager.GetString("DeleteSelectedTextFile", resourceCulture);
            }
        }
        
        internal static string DeleteSelectedTextFileDescription {
            get {
                return ResourceManager.GetString("DeleteSelectedTextFileDescription", resourceCulture);
            }
        }
        
        internal static string Descending {
            get {
                return ResourceManager.GetString("Descending", resourceCulture);
            }
        }
        
        internal static string DiscardChanges {
            get {
                return ResourceManager.GetString("DiscardChanges", resourceCulture);
            }
        }
        
        internal static string DiscardChangesDescription {
            get {
                return ResourceManager.GetString("DiscardChangesDescription", resourceCulture);
            }
        }
        
        internal static string DoSaveAs {
            get {
                return ResourceManager.GetString("DoSaveAs", resourceCulture);
            }
        }
        
        internal static string DoSaveAsDescription {
            get {
                return ResourceManager.GetString("DoSaveAsDescription", resourceCulture);
            }
        }
        
        internal static string Down {
            get {
                return ResourceManager.GetString("Down", resourceCulture);
            }
        }
        
        internal static string EditedTextFileSubGroup {
            get {
                return ResourceManager.GetString("EditedTextFileSubGroup", resourceCulture);
            }
        }
        
        internal static string EditTextFileContent {
            get {
                return ResourceManager.GetString("EditTextFileContent", resourceCulture);
            }
        }
        
        internal static string EditTextFileContentButtonType {
            get {
                return ResourceManager.GetString("EditTextFileContentButtonType", resourceCulture);
            }
        }
        
        internal static string EditTextFileContentButtonTypeDescription {
            get {
                return ResourceManager.GetString("EditTextFileContentButtonTypeDescription", resourceCulture);
            }
        }
        
        internal static string EditTextFileName {
            get {
                return ResourceManager.GetString("EditTextFileName", resourceCulture);
            }
        }
        
        internal static string EditTextFileNameButtonType {
            get {
                return ResourceManager.GetString("EditTextFileNameButtonType", resourceCulture);
            }
        }
        
        internal static string EditTextFileNameButtonTypeDescription {
            get {
                return ResourceManager.GetString("EditTextFileNameButtonTypeDescription", resourceCulture);
            }
        }
        
        internal static string FileName {
            get {
                return ResourceManager.GetString("FileName", resourceCulture);
            }
        }
        
        internal static string FileSubGroup {
            get {
                return ResourceManager.GetString("FileSubGroup", resourceCulture);
            }
        }
        
        internal static string GoToPreviousDisplay {
            get {
                return ResourceManager.GetString("GoToPreviousDisplay", resourceCulture);
            }
        }
        
        internal static string GoToSpecificPage {
            get {
                return ResourceManager.GetString("GoToSpecificPage", resourceCulture);
            }
        }
        
        internal static string InvalideFileName {
            get {
                return ResourceManager.GetString("InvalideFileName", resourceCulture);
            }
        }
        
        internal static string ModificationTime {
            get {
                return ResourceManager.GetString("ModificationTime", resourceCulture);
            }
        }
        
        internal static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }
        
        internal static string NewDescription {
            get {
                return ResourceManager.GetString("NewDescription", resourceCulture);
            }
        }
        
        internal static string NewDocument {
            get {
                return ResourceManager.GetString("NewDocument", resourceCulture);
            }
        }
        
        internal static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        
        internal static string OpenDescription {
            get {
                return ResourceManager.GetString("OpenDescription", resourceCulture);
            }
        }
        
        internal static string OpenLastSavedTextFileActionDescription {
            get {
                return ResourceManager.GetString("OpenLastSavedTextFileActionDescription", resourceCulture);
            }
        }
        
        internal static string OpenLastSavedTextFileActionName {
            get {
                return ResourceManager.GetString("OpenLastSavedTextFileActionName", resourceCulture);
            }
        }
        
        internal static string OpenSelectedTextFile {
            get {
                return ResourceManager.GetString("OpenSelectedTextFile", resourceCulture);
            }
        }
        
        internal static string OpenSelectedTextFileDescription {
            get {
                return ResourceManager.GetString("OpenSelectedTextFileDescription", resourceCulture);
            }
        }
        
        internal static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }
        
        internal static string PluginDescription {
            get {
                return ResourceManager.GetString("PluginDescription", resourceCulture);
            }
        }
        
        internal static string PluginPropertiesText {
            get {
                return ResourceManager.GetString("PluginPropertiesText", resourceCulture);
            }
        }
        
        internal static string Quit {
            get {
                return ResourceManager.GetString("Quit", resourceCulture);
            }
        }
        
        internal static string QuitDescription {
            get {
                return ResourceManager.GetString("QuitDescription", resourceCulture);
            }
        }
        
        internal static string SameAsOpen {
            get {
                return ResourceManager.GetString("SameAsOpen", resourceCulture);
            }
        }
        
        internal static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        internal static string SaveAs {
            get {
                return ResourceManager.GetString("SaveAs", resourceCulture);
            }
        }
        
        internal static string SaveAsDescription {
            get {
                return ResourceManager.GetString("SaveAsDescription", resourceCulture);
            }
        }
        
        internal static string SaveAsPopUpSubGroup {
            get {
                return ResourceManager.GetString("SaveAsPopUpSubGroup", resourceCulture);
            }
        }
        
        internal static string SaveChanges {
            get {
                return ResourceManager.GetString("SaveChanges", resourceCulture);
            }
        }
        
        internal static string SaveChangesDescription {
            get {
                return ResourceManager.GetString("SaveChangesDescription", resourceCulture);
            }
        }
        
        internal static string SaveDescription {
            get {
                return ResourceManager.GetString("SaveDescription", resourceCulture);
            }
        }
        
        internal static string SaySelectedTextFileCommandInfo {
            get {
                return ResourceManager.GetString("SaySelectedTextFileCommandInfo", resourceCulture);
            }
        }
        
        internal static string SaySelectedTextFileCommandName {
            get {
                return ResourceManager.GetString("SaySelectedTextFileCommandName", resourceCulture);
            }
        }
        
        internal static string ScrollSelectedTextFileContent {
            get {
                return ResourceManager.GetString("ScrollSelectedTextFileContent", resourceCulture);
            }
        }
        
        internal static string ScrollSelectedTextFileContentDescription {
            get {
                return ResourceManager.GetString("ScrollSelectedTextFileContentDescription", resourceCulture);
            }
        }
        
        internal static string ScrollTextFiles {
            get {
                return ResourceManager.GetString("ScrollTextFiles", resourceCulture);
            }
        }
        
        internal static string ScrollTextFilesDescription {
            get {
                return ResourceManager.GetString("ScrollTextFilesDescription", resourceCulture);
            }
        }
        
        internal static string ScrollTextFileSubGroup {
            get {
                return ResourceManager.GetString("ScrollTextFileSubGroup", resourceCulture);
            }
        }
        
        internal static string SelectedTextFileContent {
            get {
                return ResourceManager.GetString("SelectedTextFileContent", resourceCulture);
            }
        }
        
        internal static string SelectedTextFileContentButtonType {
            get {
                return ResourceManager.GetString("SelectedTextFileContentButtonType", resourceCulture);
            }
        }
        
        internal static string SelectedTextFileContentButtonTypeDescription {
            get {
                return ResourceManager.GetString("SelectedTextFileContentButtonTypeDescription", resourceCulture);
            }
        }
        
        internal static string SelectedTextFileName {
            get {
                return ResourceManager.GetString("SelectedTextFileName", resourceCulture);
            }
        }
        
        internal static string SelectedTextFileNameButtonType {
            get {
                return ResourceManager.GetString("SelectedTextFileNameButtonType", resourceCulture);
            }
        }
        
        internal static string SelectedTextFileNameButtonTypeDescription {
            get {
                return ResourceManager.GetString("SelectedTextFileNameButtonTypeDescription", resourceCulture);
            }
        }
        
        internal static string SelectedTextFileSubGroup {
            get {
                return ResourceManager.GetString("SelectedTextFileSubGroup", resourceCulture);
            }
        }
        
        internal static string SelectTextFile {
            get {
                return ResourceManager.GetString("SelectTextFile", resourceCulture);
            }
        }
        
        internal static string SelectTextFileDescription {
            get {
                return ResourceManager.GetString("SelectTextFileDescription", resourceCulture);
            }
        }
        
        internal static string SortFilesCommandDescription {
            get {
                return ResourceManager.GetString("SortFilesCommandDescription", resourceCulture);
            }
        }
        
        internal static string SortFilesCommandName {
            get {
                return ResourceManager.GetString("SortFilesCommandName", resourceCulture);
            }
        }
        
        internal static string TextFile {
            get {
                return ResourceManager.GetString("TextFile", resourceCulture);
            }
        }
        
        internal static string TextFileButtonType {
            get {
                return ResourceManager.GetString("TextFileButtonType", resourceCulture);
            }
        }
        
        internal static string TextFileButtonTypeDescription {
            get {
                return ResourceManager.GetString("TextFileButtonTypeDescription", resourceCulture);
            }
        }
        
        internal static string TextFileContentVariable {
            get {
                return ResourceManager.GetString("TextFileContentVariable", resourceCulture);
            }
        }
        
        internal static string TextFileNameVariable {
            get {
                return ResourceManager.GetString("TextFileNameVariable", resourceCulture);
            }
        }
        
        internal static string TextFilePrintSelectedActionDescription {
            get {
                return ResourceManager.GetString("TextFilePrintSelectedActionDescription", resourceCulture);
            }
        }
        
        internal static string TextFilePrintSelectedActionName {
            get {
                return ResourceManager.GetString("TextFilePrintSelectedActionName", resourceCulture);
            }
        }
        
        internal static string TextFileScrollStatusButtonType {
            get {
                return ResourceManager.GetString("TextFileScrollStatusButtonType", resourceCulture);
            }
        }
        
        internal static string TextFileScrollStatusButtonTypeDescription {
            get {
                return ResourceManager.GetString("TextFileScrollStatusButtonTypeDescription", resourceCulture);
            }
        }
        
        internal static string TextFileScrollStatusSetupViewText {
            get {
                return ResourceManager.GetString("TextFileScrollStatusSetupViewText", resourceCulture);
            }
        }
        
        internal static string TextFileScrollStatusText {
            get {
                return ResourceManager.GetString("TextFileScrollStatusText", resourceCulture);
            }
        }
        
        internal static string TextFilesGroup {
            get {
                return ResourceManager.GetString("TextFilesGroup", resourceCulture);
            }
        }
        
        internal static string TextFilesListSubGroup {
            get {
                return ResourceManager.GetString("TextFilesListSubGroup", resourceCulture);
            }
        }
        
        internal static string TextFilesPluginName {
            get {
                return ResourceManager.GetString("TextFilesPluginName", resourceCulture);
            }
        }
        
        internal static string TextFilesUserSettingsDescription {
            get {
                return ResourceManager.GetString("TextFilesUserSettingsDescription", resourceCulture);
            }
        }
        
        internal static string TextFilesUserSettingsName {
            get {
                return ResourceManager.GetString("TextFilesUserSettingsName", resourceCulture);
            }
        }
        
        internal static string Top {
            get {
                return ResourceManager.GetString("Top", resourceCulture);
            }
        }
        
        internal static string Up {
            get {
                return ResourceManager.GetString("Up", resourceCulture);
            }
        }
        
        internal static string UseActiveMessageWindow {
            get {
                return ResourceManager.GetString("UseActiveMessageWindow", resourceCulture);
            }
        }
        
        internal static string UseConnectedToTextFileVariable {
            get {
                return ResourceManager.GetString("UseConnectedToTextFileVariable", resourceCulture);
            }
        }
    }
}
