namespace LanriNia.Communicator.SystemSelectHomePlugin.Properties
{
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager manager = new System.Resources.ResourceManager("LanriNia.Communicator.SystemSelectHomePlugin.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string AvailableHomePreviewListButtonTypeDescription
        {
            get { return ResourceManager.GetString("AvailableHomePreviewListButtonTypeDescription", resourceCulture); }
        }

        internal static string AvailableHomePreviewListButtonTypeName
        {
            get { return ResourceManager.GetString("AvailableHomePreviewListButtonTypeName", resourceCulture); }
        }

        internal static string AvailableHomePreviewListButtonTypeSetupViewText
        {
            get { return ResourceManager.GetString("AvailableHomePreviewListButtonTypeSetupViewText", resourceCulture); }
        }

        internal static string AvailableHomeScrollStatusButtonTypeDescription
        {
            get { return ResourceManager.GetString("AvailableHomeScrollStatusButtonTypeDescription", resourceCulture); }
        }

        internal static string AvailableHomeScrollStatusButtonTypeName
        {
            get { return ResourceManager.GetString("AvailableHomeScrollStatusButtonTypeName", resourceCulture); }
        }

        internal static string AvailableHomeSelectedListButtonTypeDescription
        {
            get { return ResourceManager.GetString("AvailableHomeSelectedListButtonTypeDescription", resourceCulture); }
        }

        internal static string AvailableHomeSelectedListButtonTypeName
        {
            get { return ResourceManager.GetString("AvailableHomeSelectedListButtonTypeName", resourceCulture); }
        }

        internal static string AvailableHomeSelectedListButtonTypeSetupViewText
        {
            get { return ResourceManager.GetString("AvailableHomeSelectedListButtonTypeSetupViewText", resourceCulture); }
        }

        internal static string ChangeCurrentUserHomeDescription
        {
            get { return ResourceManager.GetString("ChangeCurrentUserHomeDescription", resourceCulture); }
        }

        internal static string ChangeCurrentUserHomeName
        {
            get { return ResourceManager.GetString("ChangeCurrentUserHomeName", resourceCulture); }
        }

        internal static string CheckContextHomePageDescription
        {
            get { return ResourceManager.GetString("CheckContextHomePageDescription", resourceCulture); }
        }

        internal static string CheckContextHomePageName
        {
            get { return ResourceManager.GetString("CheckContextHomePageName", resourceCulture); }
        }

        internal static string CurrentHomePreviewButtonTypeDescription
        {
            get { return ResourceManager.GetString("CurrentHomePreviewButtonTypeDescription", resourceCulture); }
        }

        internal static string CurrentHomePreviewButtonTypeName
        {
            get { return ResourceManager.GetString("CurrentHomePreviewButtonTypeName", resourceCulture); }
        }

        internal static string CurrentHomePreviewButtonTypeSetupViewText
        {
            get { return ResourceManager.GetString("CurrentHomePreviewButtonTypeSetupViewText", resourceCulture); }
        }

        internal static string HighlightedHomePreviewButtonTypeDescription
        {
            get { return ResourceManager.GetString("HighlightedHomePreviewButtonTypeDescription", resourceCulture); }
        }

        internal static string HighlightedHomePreviewButtonTypeName
        {
            get { return ResourceManager.GetString("HighlightedHomePreviewButtonTypeName", resourceCulture); }
        }

        internal static string HighlightedHomePreviewButtonTypeSetupViewText
        {
            get { return ResourceManager.GetString("HighlightedHomePreviewButtonTypeSetupViewText", resourceCulture); }
        }

        internal static string IdenticalContextsErrorMessage
        {
            get { return ResourceManager.GetString("IdenticalContextsErrorMessage", resourceCulture); }
        }

        internal static string IdenticalContextsErrorTitle
        {
            get { return ResourceManager.GetString("IdenticalContextsErrorTitle", resourceCulture); }
        }

        internal static string PageSetSelection
        {
            get { return ResourceManager.GetString("PageSetSelection", resourceCulture); }
        }

        internal static string PluginName
        {
            get { return ResourceManager.GetString("PluginName", resourceCulture); }
        }

        internal static string PuginDescription
        {
            get { return ResourceManager.GetString("PuginDescription", resourceCulture); }
        }

        internal static string ScrollAvailableHomeCommandDescription
        {
            get { return ResourceManager.GetString("ScrollAvailableHomeCommandDescription", resourceCulture); }
        }

        internal static string ScrollAvailableHomeCommandName
        {
            get { return ResourceManager.GetString("ScrollAvailableHomeCommandName", resourceCulture); }
        }

        internal static string SelectUserHomeCommandDescription
        {
            get { return ResourceManager.GetString("SelectUserHomeCommandDescription", resourceCulture); }
        }

        internal static string SelectUserHomeCommandName
        {
            get { return ResourceManager.GetString("SelectUserHomeCommandName", resourceCulture); }
        }

        internal static string SetContextHomePageDescription
        {
            get { return ResourceManager.GetString("SetContextHomePageDescription", resourceCulture); }
        }

        internal static string SetContextHomePageName
        {
            get { return ResourceManager.GetString("SetContextHomePageName", resourceCulture); }
        }

        internal static string StandardPageSetSelection
        {
            get { return ResourceManager.GetString("StandardPageSetSelection", resourceCulture); }
        }

        internal static string SubSystem
        {
            get { return ResourceManager.GetString("SubSystem", resourceCulture); }
        }

        internal static string SystemSelectHomePluginName
        {
            get { return ResourceManager.GetString("SystemSelectHomePluginName", resourceCulture); }
        }
    }
}
