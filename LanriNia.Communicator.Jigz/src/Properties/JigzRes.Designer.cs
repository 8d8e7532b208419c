using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace LanriNia.Communicator.Jigz.Properties
{
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class JigzRes
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal JigzRes()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("LanriNia.Communicator.Jigz.Properties.JigzRes", typeof(JigzRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Color
        {
            get { return ResourceManager.GetString("Color", resourceCulture); }
        }

        internal static string GameStatus_BoardNotSetupCorrectly
        {
            get { return ResourceManager.GetString("GameStatus_BoardNotSetupCorrectly", resourceCulture); }
        }

        internal static string GameStatus_InProgress
        {
            get { return ResourceManager.GetString("GameStatus_InProgress", resourceCulture); }
        }

        internal static string GameStatus_NotStarted
        {
            get { return ResourceManager.GetString("GameStatus_NotStarted", resourceCulture); }
        }

        internal static string GameStatus_Victory
        {
            get { return ResourceManager.GetString("GameStatus_Victory", resourceCulture); }
        }

        internal static string JigzMainGroup
        {
            get { return ResourceManager.GetString("JigzMainGroup", resourceCulture); }
        }

        internal static string JigzSquareButtonType
        {
            get { return ResourceManager.GetString("JigzSquareButtonType", resourceCulture); }
        }

        internal static string JigzSquareButtonTypeDescription
        {
            get { return ResourceManager.GetString("JigzSquareButtonTypeDescription", resourceCulture); }
        }

        internal static string JigzStatusButtonType
        {
            get { return ResourceManager.GetString("JigzStatusButtonType", resourceCulture); }
        }

        internal static string JigzStatusButtonTypeDescription
        {
            get { return ResourceManager.GetString("JigzStatusButtonTypeDescription", resourceCulture); }
        }

        internal static string JigzStatusTextSetupView
        {
            get { return ResourceManager.GetString("JigzStatusTextSetupView", resourceCulture); }
        }

        internal static string PluginCommandHeader
        {
            get { return ResourceManager.GetString("PluginCommandHeader", resourceCulture); }
        }

        internal static string PluginDescription
        {
            get { return ResourceManager.GetString("PluginDescription", resourceCulture); }
        }

        internal static string PluginName
        {
            get { return ResourceManager.GetString("PluginName", resourceCulture); }
        }

        internal static string PluginPropertiesText
        {
            get { return ResourceManager.GetString("PluginPropertiesText", resourceCulture); }
        }

        internal static string RowColumnText
        {
            get { return ResourceManager.GetString("RowColumnText", resourceCulture); }
        }

        internal static string SelectSquareCommand
        {
            get { return ResourceManager.GetString("SelectSquareCommand", resourceCulture); }
        }

        internal static string SelectSquareCommandDescription
        {
            get { return ResourceManager.GetString("SelectSquareCommandDescription", resourceCulture); }
        }

        internal static string StartGameCommand
        {
            get { return ResourceManager.GetString("StartGameCommand", resourceCulture); }
        }

        internal static string StartGameCommandDescription
        {
            get { return ResourceManager.GetString("StartGameCommandDescription", resourceCulture); }
        }

        internal static string Victory
        {
            get { return ResourceManager.GetString("Victory", resourceCulture); }
        }
    }
}
