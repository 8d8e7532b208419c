namespace LanriNia.Communicator.Match.Properties {
    using System;
    
    
    /// <summary>
    ///  En klasse til ressourcer for udformning af styrkede strenge, opslag osv.
    /// </summary>
    // Denne klasse blev genereret automatisk af klassen StronglyTypedResourceBuilder
    // gennem et værktøj som f.eks. ResGen eller Visual Studio.
    // For at tilføje eller fjerne et medlem, skal du redigere .ResX-filen og derefter genkøre ResGen
    // med muligheden /str, eller genopbygge dit VS-projekt.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MatchResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MatchResources() {
        }
        
        /// <summary>
        ///  Returnerer den cachelagrede ResourceManager-instans, der bruges af denne klasse.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LanriNia.Communicator.Match.Properties.MatchResources", typeof(MatchResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///  Tilsidesætter CurrentUICulture-egenskaben for den aktuelle tråd for alle
        ///  ressourceopslag, der bruger denne stærkt indtastede ressourceklasse.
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

        internal static string ButtonsAreMissing {
            get {
                return ResourceManager.GetString("ButtonsAreMissing", resourceCulture);
            }
        }
        
        internal static string CannotInitToOddNumberOfButtons {
            get {
                return ResourceManager.GetString("CannotInitToOddNumberOfButtons", resourceCulture);
            }
        }
        
        internal static string CardBack {
            get {
                return ResourceManager.GetString("CardBack", resourceCulture);
            }
        }
        
        internal static string GameResultButtonInfo {
            get {
                return ResourceManager.GetString("GameResultButtonInfo", resourceCulture);
            }
        }
        
        internal static string GameResultButtonName {
            get {
                return ResourceManager.GetString("GameResultButtonName", resourceCulture);
            }
        }
        
        internal static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }
        
        internal static string Item {
            get {
                return ResourceManager.GetString("Item", resourceCulture);
            }
        }
        
        internal static string Match {
            get {
                return ResourceManager.GetString("Match", resourceCulture);
            }
        }
        
        internal static string MatchItem {
            get {
                return ResourceManager.GetString("MatchItem", resourceCulture);
            }
        }
        
        internal static string MatchItemDescription {
            get {
                return ResourceManager.GetString("MatchItemDescription", resourceCulture);
            }
        }
        
        internal static string MatchMainGroupName {
            get {
                return ResourceManager.GetString("MatchMainGroupName", resourceCulture);
            }
        }
        
        internal static string MatchPluginName {
            get {
                return ResourceManager.GetString("MatchPluginName", resourceCulture);
            }
        }
        
        internal static string Memory {
            get {
                return ResourceManager.GetString("Memory", resourceCulture);
            }
        }
        
        internal static string Pair {
            get {
                return ResourceManager.GetString("Pair", resourceCulture);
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
        
        internal static string RestartMatchDescription {
            get {
                return ResourceManager.GetString("RestartMatchDescription", resourceCulture);
            }
        }
        
        internal static string RestartMatchGame {
            get {
                return ResourceManager.GetString("RestartMatchGame", resourceCulture);
            }
        }
        
        internal static string Selected {
            get {
                return ResourceManager.GetString("Selected", resourceCulture);
            }
        }
        
        internal static string SelectMatchItem {
            get {
                return ResourceManager.GetString("SelectMatchItem", resourceCulture);
            }
        }
        
        internal static string SelectMatchItemDescription {
            get {
                return ResourceManager.GetString("SelectMatchItemDescription", resourceCulture);
            }
        }
        
        internal static string UseButtonFont {
            get {
                return ResourceManager.GetString("UseButtonFont", resourceCulture);
            }
        }
        
        internal static string UseButtonPicture {
            get {
                return ResourceManager.GetString("UseButtonPicture", resourceCulture);
            }
        }
        
        internal static string UseButtonText {
            get {
                return ResourceManager.GetString("UseButtonText", resourceCulture);
            }
        }
        
        internal static string Victory {
            get {
                return ResourceManager.GetString("Victory", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Viking_Card {
            get {
                object obj = ResourceManager.GetObject("Viking_Card", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
