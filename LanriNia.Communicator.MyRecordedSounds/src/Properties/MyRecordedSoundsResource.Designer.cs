using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace LanriNia.Communicator.MyRecordedSounds.Properties {
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal class MyRecordedSoundsResource {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal MyRecordedSoundsResource() { }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (ReferenceEquals(resourceMan, null)) {
                    var manager = new ResourceManager("LanriNia.Communicator.MyRecordedSounds.Properties.MyRecordedSoundsResource", typeof(MyRecordedSoundsResource).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string DeleteSoundMessangeBoxHeader {
            get { return ResourceManager.GetString("DeleteSoundMessangeBoxHeader", resourceCulture); }
        }

        internal static string Error {
            get { return ResourceManager.GetString("Error", resourceCulture); }
        }

        internal static string NotLegalFileName {
            get { return ResourceManager.GetString("NotLegalFileName", resourceCulture); }
        }

        internal static string OverWriteMessageBoxHeader {
            get { return ResourceManager.GetString("OverWriteMessageBoxHeader", resourceCulture); }
        }

        internal static string Play {
            get { return ResourceManager.GetString("Play", resourceCulture); }
        }

        internal static string QuickRecordSoundDialogText {
            get { return ResourceManager.GetString("QuickRecordSoundDialogText", resourceCulture); }
        }

        internal static string RealyDeleteSound {
            get { return ResourceManager.GetString("RealyDeleteSound", resourceCulture); }
        }

        internal static string RealyOverWriteFile {
            get { return ResourceManager.GetString("RealyOverWriteFile", resourceCulture); }
        }

        internal static string Record {
            get { return ResourceManager.GetString("Record", resourceCulture); }
        }

        internal static string Seconds {
            get { return ResourceManager.GetString("Seconds", resourceCulture); }
        }

        internal static string SoundAdded {
            get { return ResourceManager.GetString("SoundAdded", resourceCulture); }
        }

        internal static string SoundAllreadyExsists {
            get { return ResourceManager.GetString("SoundAllreadyExsists", resourceCulture); }
        }

        internal static string SoundAllreadyExsistsErrorTitle {
            get { return ResourceManager.GetString("SoundAllreadyExsistsErrorTitle", resourceCulture); }
        }

        internal static string SoundAllreadyExsistsRename {
            get { return ResourceManager.GetString("SoundAllreadyExsistsRename", resourceCulture); }
        }

        internal static string Stop {
            get { return ResourceManager.GetString("Stop", resourceCulture); }
        }
    }
}
