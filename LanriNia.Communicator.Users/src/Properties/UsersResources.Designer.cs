namespace LanriNia.Communicator.Users.Properties {
    /// <summary>
    ///   En strongly-typed resource-klass, för att leta upp lokaliserade strängar osv.
    /// </summary>
    // Den här klassen har genererats automatiskt av StronglyTypedResourceBuilder
    // -klassen via ett verktyg som t.ex. ResGen eller Visual Studio.
    // För att lägga till eller ta bort en medlem ska du redigera .ResX-filen och sedan köra ResGen
    // med alternativet /str, eller bygga om ditt VS-projekt.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class UsersResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal UsersResources() {
        }
        
        /// <summary>
        ///   Returnerar den cachade ResourceManager-instansen som används av den här klassen.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LanriNia.Communicator.Users.Properties.UsersResources", typeof(UsersResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Åsidosätter den aktuella trådens CurrentUICulture-egenskap för alla
        ///   resursuppslagningar med hjälp av den här strongly typed resource-klassen.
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
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Shows the current users pixels......
        /// </summary>
        internal static string CurrentUserNameButtonTypeDescription {
            get {
                return ResourceManager.GetString("CurrentUserNameButtonTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Current User Name.
        /// </summary>
        internal static string CurrentUserNameButtonTypeName {
            get {
                return ResourceManager.GetString("CurrentUserNameButtonTypeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar User.
        /// </summary>
        internal static string CurrentUserNameButtonTypeSetupViewText {
            get {
                return ResourceManager.GetString("CurrentUserNameButtonTypeSetupViewText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Shows the current users pixels......
        /// </summary>
        internal static string CurrentUserPreviewButtonTypeDescription {
            get {
                return ResourceManager.GetString("CurrentUserPreviewButtonTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Current User Preview.
        /// </summary>
        internal static string CurrentUserPreviewButtonTypeName {
            get {
                return ResourceManager.GetString("CurrentUserPreviewButtonTypeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Pic.
        /// </summary>
        internal static string CurrentUserPreviewButtonTypeSetupViewText {
            get {
                return ResourceManager.GetString("CurrentUserPreviewButtonTypeSetupViewText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Down.
        /// </summary>
        internal static string Down {
            get {
                return ResourceManager.GetString("Down", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Login.
        /// </summary>
        internal static string LoginSubGroupe {
            get {
                return ResourceManager.GetString("LoginSubGroupe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar The Plugin is used for Showing Users......
        /// </summary>
        internal static string PluginDescription {
            get {
                return ResourceManager.GetString("PluginDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar User.
        /// </summary>
        internal static string PluginName {
            get {
                return ResourceManager.GetString("PluginName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Scrolls through the users in the example presentation.
        /// </summary>
        internal static string ScrollUserDownDescription {
            get {
                return ResourceManager.GetString("ScrollUserDownDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Scroll Users.
        /// </summary>
        internal static string ScrollUserDownName {
            get {
                return ResourceManager.GetString("ScrollUserDownName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Makes it possible to switch users.
        /// </summary>
        internal static string SelectUserCommandDescription {
            get {
                return ResourceManager.GetString("SelectUserCommandDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Select User.
        /// </summary>
        internal static string SelectUserCommandName {
            get {
                return ResourceManager.GetString("SelectUserCommandName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Administration.
        /// </summary>
        internal static string SubSystem {
            get {
                return ResourceManager.GetString("SubSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Up.
        /// </summary>
        internal static string Up {
            get {
                return ResourceManager.GetString("Up", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Shows users name.
        /// </summary>
        internal static string UserNameButtonTypeDescription {
            get {
                return ResourceManager.GetString("UserNameButtonTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar User Name.
        /// </summary>
        internal static string UserNameButtonTypeName {
            get {
                return ResourceManager.GetString("UserNameButtonTypeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Name.
        /// </summary>
        internal static string UserNameButtonTypeSetupViewText {
            get {
                return ResourceManager.GetString("UserNameButtonTypeSetupViewText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar The button type is a preview button for showing the current users picture.....
        /// </summary>
        internal static string UserPreviewButtonTypeDescription {
            get {
                return ResourceManager.GetString("UserPreviewButtonTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar User Preview Button.
        /// </summary>
        internal static string UserPreviewButtonTypeName {
            get {
                return ResourceManager.GetString("UserPreviewButtonTypeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Pic.
        /// </summary>
        internal static string UserPreviewButtonTypeSetupViewText {
            get {
                return ResourceManager.GetString("UserPreviewButtonTypeSetupViewText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar The users preview scroll status.
        /// </summary>
        internal static string UserPreviewScrollStatusButtonTypeDescription {
            get {
                return ResourceManager.GetString("UserPreviewScrollStatusButtonTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Users Scroll Status.
        /// </summary>
        internal static string UserPreviewScrollStatusButtonTypeName {
            get {
                return ResourceManager.GetString("UserPreviewScrollStatusButtonTypeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Shows if a user is selected, used together with list navigation buttons: down, page down and so on.
        /// </summary>
        internal static string UserSelectedButtonTypeDescription {
            get {
                return ResourceManager.GetString("UserSelectedButtonTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Users Selected.
        /// </summary>
        internal static string UserSelectedButtonTypeName {
            get {
                return ResourceManager.GetString("UserSelectedButtonTypeName", resourceCulture);
            }
        }

        internal static string UsersName
        {
            get
            {
                return ResourceManager.GetString("UsersName", resourceCulture);
            }
        }

        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Users.
        /// </summary>
        internal static string UserSubGroup {
            get {
                return ResourceManager.GetString("UserSubGroup", resourceCulture);
            }
        }
    }
}
