namespace LanriNia.Communicator.PhrasePlugin.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class PhraseRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PhraseRes() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LanriNia.Communicator.PhrasePlugin.Properties.PhraseRes", typeof(PhraseRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string EDIT_PHRASE {
            get {
                return ResourceManager.GetString("EDIT_PHRASE", resourceCulture);
            }
        }
        
        internal static string PREPARE_FOR_EDIT_PHRASE {
            get {
                return ResourceManager.GetString("PREPARE_FOR_EDIT_PHRASE", resourceCulture);
            }
        }
        
        internal static string PHRASES {
            get {
                return ResourceManager.GetString("PHRASES", resourceCulture);
            }
        }
        
        internal static string SelectedPhraseCategory {
            get {
                return ResourceManager.GetString("SelectedPhraseCategory", resourceCulture);
            }
        }
        
        internal static string EDIT_PHRASE_LIST {
            get {
                return ResourceManager.GetString("EDIT_PHRASE_LIST", resourceCulture);
            }
        }
        
        internal static string PREPARE_FOR_EDIT_PHRASE_LIST {
            get {
                return ResourceManager.GetString("PREPARE_FOR_EDIT_PHRASE_LIST", resourceCulture);
            }
        }
        
        internal static string PhraseLists {
            get {
                return ResourceManager.GetString("PhraseLists", resourceCulture);
            }
        }
        
        internal static string PhraseCategoryTemplateName {
            get {
                return ResourceManager.GetString("PhraseCategoryTemplateName", resourceCulture);
            }
        }
        
        internal static string PhraseCategoryTemplateDescription {
            get {
                return ResourceManager.GetString("PhraseCategoryTemplateDescription", resourceCulture);
            }
        }
        
        internal static string PhraseCategoryTemplateGroup {
            get {
                return ResourceManager.GetString("PhraseCategoryTemplateGroup", resourceCulture);
            }
        }
        
        internal static string PredictedPhraseButtonTypeName {
            get {
                return ResourceManager.GetString("PredictedPhraseButtonTypeName", resourceCulture);
            }
        }
        
        internal static string PredictedPhraseButtonTypeInfo {
            get {
                return ResourceManager.GetString("PredictedPhraseButtonTypeInfo", resourceCulture);
            }
        }
        
        internal static string PredictedPhrase {
            get {
                return ResourceManager.GetString("PredictedPhrase", resourceCulture);
            }
        }
        
        internal static string ReadPhraseButtonTemplateName {
            get {
                return ResourceManager.GetString("ReadPhraseButtonTemplateName", resourceCulture);
            }
        }
        
        internal static string ReadPhraseButtonTemplateDescription {
            get {
                return ResourceManager.GetString("ReadPhraseButtonTemplateDescription", resourceCulture);
            }
        }
        
        internal static string ReadPhraseButtonTemplateGroup {
            get {
                return ResourceManager.GetString("ReadPhraseButtonTemplateGroup", resourceCulture);
            }
        }
        
        internal static string SavePhrase {
            get {
                return ResourceManager.GetString("SavePhrase", resourceCulture);
            }
        }
        
        internal static string SavePhraseDescription {
            get {
                return ResourceManager.GetString("SavePhraseDescription", resourceCulture);
            }
        }
        
        internal static string PHRASE_ITEM {
            get {
                return ResourceManager.GetString("PHRASE_ITEM", resourceCulture);
            }
        }
        
        internal static string PHRASE_ITEM_DESCRIPTION {
            get {
                return ResourceManager.GetString("PHRASE_ITEM_DESCRIPTION", resourceCulture);
            }
        }
        
        internal static string PHRASE_ITEM_PREFIX {
            get {
                return ResourceManager.GetString("PHRASE_ITEM_PREFIX", resourceCulture);
            }
        }
        
        internal static string NEW_PHRASE {
            get {
                return ResourceManager.GetString("NEW_PHRASE", resourceCulture);
            }
        }
        
        internal static string NEW_PHRASE_LIST {
            get {
                return ResourceManager.GetString("NEW_PHRASE_LIST", resourceCulture);
            }
        }
    }
}
