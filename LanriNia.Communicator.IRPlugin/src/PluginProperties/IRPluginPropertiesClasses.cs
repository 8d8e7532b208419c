/*
 * Declares nine Int plugin properties of IRDocument, covering the background, border and text
 * colors for MultiCmd, SelectedRemote and Unrecorded. Each class passes its own ID string and
 * IRPluginPropertiesDialog.PROPERTY_NOT_SET as the starting value to PluginPropertyClass. Each
 * also exposes a static DefaultBackgroundColor holding the same red 128, green 128, blue 255
 * packed by FastColorTranslator.ToWin32.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.IRPlugin.PluginProperties
{
    /// <summary>
    /// Starts as PROPERTY_NOT_SET rather than as a color; DefaultBackgroundColor is not passed to
    /// the base.
    /// </summary>
    class MultiCmdBackgroundColorPluginProperty : PluginPropertyClass<IRDocument>
    {
        /// <summary>
        /// Identifier handed to the base class; each of the nine classes uses a different one.
        /// </summary>
        public const string PluginPropertyID = "{506EE930-B817-4E10-BADC-B3743366FEF7}";
        /// <summary>
        /// Public static and not readonly, so it is computed once when the type initializes and can
        /// still be reassigned at run time.
        /// </summary>
        public static int DefaultBackgroundColor = FastColorTranslator.ToWin32(128, 128, 255);

        public MultiCmdBackgroundColorPluginProperty()
            : base(PluginPropertyID, PluginPropertyType.Int, IRPluginPropertiesDialog.PROPERTY_NOT_SET)
        {
        }
    }

    /// <summary>
    /// Same layout as the class above, for the MultiCmd border; its default field keeps the name
    /// DefaultBackgroundColor.
    /// </summary>
    class MultiCmdBorderColorPluginProperty : PluginPropertyClass<IRDocument>
    {
        public const string PluginPropertyID = "{DA0C72C4-16C7-47A1-A57F-7552BA60709B}";
        public static int DefaultBackgroundColor = FastColorTranslator.ToWin32(128, 128, 255);

        public MultiCmdBorderColorPluginProperty()
            : base(PluginPropertyID, PluginPropertyType.Int, IRPluginPropertiesDialog.PROPERTY_NOT_SET)
        {
        }
    }

    /// <summary>
    /// MultiCmd text color, with the same default value and the same unset start.
    /// </summary>
    class MultiCmdTextColorPluginProperty : PluginPropertyClass<IRDocument>
    {
        public const string PluginPropertyID = "{EAD94182-798B-4657-B49E-38357C97E45B}";
        public static int DefaultBackgroundColor = FastColorTranslator.ToWin32(128, 128, 255);

        public MultiCmdTextColorPluginProperty()
            : base(PluginPropertyID, PluginPropertyType.Int, IRPluginPropertiesDialog.PROPERTY_NOT_SET)
        {
        }
    }

    /// <summary>
    /// First of the SelectedRemote group, which repeats the MultiCmd pattern with its own IDs.
    /// </summary>
    class SelectedRemoteBackgroundColorPluginProperty : PluginPropertyClass<IRDocument>
    {
        public const string PluginPropertyID = "{D8A4425C-1FD7-4E10-ABF0-DBB806CBA207}";
        public static int DefaultBackgroundColor = FastColorTranslator.ToWin32(128, 128, 255);

        public SelectedRemoteBackgroundColorPluginProperty()
            : base(PluginPropertyID, PluginPropertyType.Int, IRPluginPropertiesDialog.PROPERTY_NOT_SET)
        {
        }
    }

    /// <summary>
    /// SelectedRemote border color; the default shares the RGB values of every other class here.
    /// </summary>
    class SelectedRemoteBorderColorPluginProperty : PluginPropertyClass<IRDocument>
    {
        public const string PluginPropertyID = "{F17E9071-1271-40E2-A7B7-B00F96BFFD43}";
        public static int DefaultBackgroundColor = FastColorTranslator.ToWin32(128, 128, 255);

        public SelectedRemoteBorderColorPluginProperty()
            : base(PluginPropertyID, PluginPropertyType.Int, IRPluginPropertiesDialog.PROPERTY_NOT_SET)
        {
        }
    }

    /// <summary>
    /// SelectedRemote text color, starting unset like the others.
    /// </summary>
    class SelectedRemoteTextColorPluginProperty : PluginPropertyClass<IRDocument>
    {
        public const string PluginPropertyID = "{B373053A-1728-4208-A1D1-CFA1DB743C03}";
        public static int DefaultBackgroundColor = FastColorTranslator.ToWin32(128, 128, 255);

        public SelectedRemoteTextColorPluginProperty()
            : base(PluginPropertyID, PluginPropertyType.Int, IRPluginPropertiesDialog.PROPERTY_NOT_SET)
        {
        }
    }

    /// <summary>
    /// First of the Unrecorded group, again background, border and text in that order.
    /// </summary>
    class UnrecordedBackgroundColorPluginProperty : PluginPropertyClass<IRDocument>
    {
        public const string PluginPropertyID = "{B0CD07F6-A72F-4788-93F3-CD9608EE3548}";
        public static int DefaultBackgroundColor = FastColorTranslator.ToWin32(128, 128, 255);

        public UnrecordedBackgroundColorPluginProperty()
            : base(PluginPropertyID, PluginPropertyType.Int, IRPluginPropertiesDialog.PROPERTY_NOT_SET)
        {
        }
    }

    /// <summary>
    /// Unrecorded border color, built the same way with its own ID.
    /// </summary>
    class UnrecordedBorderColorPluginProperty : PluginPropertyClass<IRDocument>
    {
        public const string PluginPropertyID = "{806CA70E-69A9-4797-83FC-D85B51593DC6}";
        public static int DefaultBackgroundColor = FastColorTranslator.ToWin32(128, 128, 255);

        public UnrecordedBorderColorPluginProperty()
            : base(PluginPropertyID, PluginPropertyType.Int, IRPluginPropertiesDialog.PROPERTY_NOT_SET)
        {
        }
    }

    /// <summary>
    /// Unrecorded text color, the last of the nine, with the same default and unset start.
    /// </summary>
    class UnrecordedTextColorPluginProperty : PluginPropertyClass<IRDocument>
    {
        public const string PluginPropertyID = "{0BDB28AB-4640-477D-BDA3-4651DEE6ADB2}";
        public static int DefaultBackgroundColor = FastColorTranslator.ToWin32(128, 128, 255);

        public UnrecordedTextColorPluginProperty()
            : base(PluginPropertyID, PluginPropertyType.Int, IRPluginPropertiesDialog.PROPERTY_NOT_SET)
        {
        }
    }
}
