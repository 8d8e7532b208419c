/*
 * Finds which versions of the speech engine are installed by reading local-machine registry keys,
 * records each version's file path, and passes one chosen version's folder and license string to
 * the Chant wrapper. The constructor runs the enumeration, so InstalledVersions is filled from the
 * start. Register then picks a version, stores it in RegisteredVersion and resolves its folder
 * through GetRegisteredFolder. The ChantWrapper property must be set before Register is called
 * while any version is installed, because every register path calls into the wrapper.
 */
namespace LanriNia.Communicator.Audio.TTS
{
    using System;
    using System.IO;

    using Microsoft.Win32;

    /// <summary>
    /// Class for handling Acapela
    /// </summary>
    public class AcapelaHandler
    {
        /// <summary>
        /// Bit flags, so InstalledVersions can hold several versions at once; for example, V8 and
        /// V9 together give 0x0006. RegisteredVersion is only ever set to a single value by the
        /// register methods.
        /// </summary>
        [Flags]
        public enum AcapelaVersion
        {
            None = 0x0000,
            V6 = 0x0001,
            V8 = 0x0002,
            V9 = 0x0004,
            // Asked for by callers: NoVersion matches a voice of any version, Unknown is an
            // Acapela voice whose version was not told.
            NoVersion = None,
            Unknown = 0x0008
        }

        private ChantWrapper _chantWrapper;
        /// <summary>
        /// Combined flags of the versions whose registry path points at an existing file; None when
        /// no valid path was found.
        /// </summary>
        private AcapelaVersion _installedVersions = AcapelaVersion.None;
        private AcapelaVersion _registeredVersion = AcapelaVersion.None;
        /// <summary>
        /// File paths read from the registry for each version. A path is reset to empty when its
        /// file is missing, so GetRegisteredFolder then returns empty for that version.
        /// </summary>
        private string _acaTts6Path = string.Empty;
        private string _acaTts8Path = string.Empty;
        private string _acaTts9Path = string.Empty;

        private const string RegistryKeyPathV8 = @"SOFTWARE\Tobii\Acapela TTS Multimedia 8";
        private const string RegistryValueNameV8 = "AcaTTSPath";
        private const string RegistryKeyPathV9 = @"SOFTWARE\Tobii\Acapela TTS Multimedia 9";
        private const string RegistryValueNameV9 = "AcaTTSPath";
        private const string RegistryKeyPathV6 = @"SOFTWARE\LanriNia\Acapela TTS Multimedia 6\Modules\BabTTS";
        /// <summary>
        /// A null value name makes RegistryKey.GetValue read the key's default value.
        /// </summary>
        private const string RegistryValueNameV6 = null; // Use default.

        /// <summary>
        /// Constructor.
        /// </summary>
        public AcapelaHandler()
        {
            this.EnumerateInstalledVersions();
        }

        /// <summary>
        /// There is no getter, so the wrapper is only reached through the register methods, which
        /// pass it the folder, license string and version.
        /// </summary>
        internal ChantWrapper ChantWrapper
        {
            set
            {
                this._chantWrapper = value;
            }
        }

        internal AcapelaVersion InstalledVersions
        {
            get
            {
                return this._installedVersions;
            }
        }

        internal AcapelaVersion RegisteredVersion
        {
            get
            {
                return this._registeredVersion;
            }
        }

        /// <summary>
        /// Returns false only when nothing is installed; every register path returns true. An
        /// explicit V6 or V8 request is registered without checking that it is installed. Any other
        /// value, including Unknown, V9 or a combination such as V6|V8 (0x0003), falls through to
        /// the last branch and registers V9.
        /// </summary>
        internal bool Register(AcapelaVersion useVersion)
        {
            AudioLogging.Logger.Instance.Info("AcapelaHandler: Begin register Acapela");
            if (this._installedVersions == AcapelaVersion.None)
            {
                this._registeredVersion = AcapelaVersion.None;
                AudioLogging.Logger.Instance.Info("AcapelaHandler: No Acapela installed.");
                return false;
            }

            if (useVersion == AcapelaVersion.None)
            {
                AudioLogging.Logger.Instance.Info("AcapelaHandler: Acapela useVersion = None");
                // Use latest in case None.
                if ((this._installedVersions & AcapelaVersion.V8) == AcapelaVersion.V8)
                {
                    // With no version requested, the order is V8 first, then V9, and V6 only when
                    // neither of those bits is set.
                    return this.RegisterV8();
                }
                else if ((this._installedVersions & AcapelaVersion.V9) == AcapelaVersion.V9)
                {
                    return this.RegisterV9();
                }
                else
                {
                    return this.RegisterV6();
                }
            }
            else if (useVersion == AcapelaVersion.V6)
            {
                AudioLogging.Logger.Instance.Info("AcapelaHandler: Acapela userVersion = V6");
                return this.RegisterV6();
            }
            else if (useVersion == AcapelaVersion.V8)
            {
                AudioLogging.Logger.Instance.Info("AcapelaHandler: Acapela userVersion = V8");
                return this.RegisterV8();
            }
            else
            {
                AudioLogging.Logger.Instance.Info("AcapelaHandler: Acapela userVersion default to V9");
                return this.RegisterV9();
            }
        }

        internal string GetRegisteredFolder()
        {
            // When nothing is registered this returns an empty string. Otherwise it returns the
            // directory of the recorded file path for the registered version, or an empty string
            // when no path is recorded.
            if (this._registeredVersion == AcapelaVersion.None)
                return string.Empty;

            // Any registered value other than V8 or V6 resolves to the V9 path, so the register
            // methods must store one of these three single versions.
            string path;
            if (this._registeredVersion == AcapelaVersion.V8)
            {
                path = this._acaTts8Path;
            }
            else if (this._registeredVersion == AcapelaVersion.V6)
            {
                path = this._acaTts6Path;
            }
            else
            {
                path = this._acaTts9Path;
            }

            if (string.IsNullOrEmpty(path))
                return string.Empty;

            // DirectoryName drops the file name; for example, a recorded path of C:\A\B\engine.dll
            // gives C:\A\B.
            FileInfo acaTtsFileInfo = new FileInfo(path);
            return acaTtsFileInfo.DirectoryName;
        }

        private bool RegisterV6()
        {
            AudioLogging.Logger.Instance.Info("AcapelaHandler: Begin register Acapela 6");
            // The version is stored before GetRegisteredFolder runs, because that method picks the
            // path from _registeredVersion. Swapping the two lines would pass the previously
            // registered version's folder.
            this._registeredVersion = AcapelaVersion.V6;
            this._chantWrapper.SetAcapelaInformation(this.GetRegisteredFolder(), this.GetV6Password(), this._registeredVersion);
            AudioLogging.Logger.Instance.Info("AcapelaHandler: Done register Acapela 6");
            return true;
        }

        private bool RegisterV8()
        {
            AudioLogging.Logger.Instance.Info("AcapelaHandler: Begin register Acapela 8");
            this._registeredVersion = AcapelaVersion.V8;
            this._chantWrapper.SetAcapelaInformation(this.GetRegisteredFolder(), this.GetV8Password(), this._registeredVersion);
            AudioLogging.Logger.Instance.Info("AcapelaHandler: Done register Acapela 8");
            return true;
        }

        private bool RegisterV9()
        {
            AudioLogging.Logger.Instance.Info("AcapelaHandler: Begin register Acapela 9");
            this._registeredVersion = AcapelaVersion.V9;
            this._chantWrapper.SetAcapelaInformation(this.GetRegisteredFolder(), this.GetV8Password(), this._registeredVersion);
            AudioLogging.Logger.Instance.Info("AcapelaHandler: Done register Acapela 9");
            return true;
        }

        /// <summary>
        /// This method is public, so callers can rescan after installations change. It resets the
        /// flags and rebuilds them key by key. The V8 branch assigns the flags with a plain
        /// assignment, while the V6 and V9 branches OR into them, so V8 must stay the first check
        /// or earlier findings would be overwritten.
        /// </summary>
        public void EnumerateInstalledVersions()
        {
            this._installedVersions = AcapelaVersion.None;
            this._acaTts6Path = "";
            this._acaTts8Path = "";

            AudioLogging.Logger.Instance.Info("AcapelaHandler: Enumerating installed Acapela versions...");

            RegistryKey rkHklm = Registry.LocalMachine;

            RegistryKey rkAcaTts8 = rkHklm.OpenSubKey(RegistryKeyPathV8);
            if (rkAcaTts8 != null)
            {
                AudioLogging.Logger.Instance.Info("AcapelaHandler: Found Acapela 8 registry key.");
                this._acaTts8Path = (string)rkAcaTts8.GetValue(RegistryValueNameV8);
                // A version counts as installed only when its key exists, the value is a non-empty
                // string and that file exists. Otherwise the path is blanked and an error is
                // logged, and the version's flag stays clear.
                if (!string.IsNullOrEmpty(this._acaTts8Path) && File.Exists(this._acaTts8Path))
                {
                    this._installedVersions = AcapelaVersion.V8;
                    AudioLogging.Logger.Instance.Info("AcapelaHandler: Found Acapela version 8");
                }
                else
                {
                    this._acaTts8Path = string.Empty;
                    AudioLogging.Logger.Instance.Error("AcapelaHandler: Found Acapela 8 registry key, but missing or incorrect path.");
                }
            }

            RegistryKey rkAcaTts6 = rkHklm.OpenSubKey(RegistryKeyPathV6);
            if (rkAcaTts6 != null)
            {
                AudioLogging.Logger.Instance.Info("AcapelaHandler: Found Acapela 6 registry key.");
                this._acaTts6Path = (string)rkAcaTts6.GetValue(RegistryValueNameV6);
                if (!string.IsNullOrEmpty(this._acaTts6Path) && File.Exists(this._acaTts6Path))
                {
                    this._installedVersions |= AcapelaVersion.V6;
                    AudioLogging.Logger.Instance.Info("AcapelaHandler: Found Acapela version 6");
                }
                else
                {
                    this._acaTts6Path = string.Empty;
                    AudioLogging.Logger.Instance.Error("AcapelaHandler: Found Acapela 6 registry key, but missing or incorrect path.");
                }
            }

            RegistryKey rkAcaTts9 = rkHklm.OpenSubKey(RegistryKeyPathV9);
            if (rkAcaTts9 != null)
            {
                AudioLogging.Logger.Instance.Info("AcapelaHandler: Found Acapela 9 registry key.");
                this._acaTts9Path = (string)rkAcaTts9.GetValue(RegistryValueNameV9);
                if (!string.IsNullOrEmpty(this._acaTts9Path) && File.Exists(this._acaTts9Path))
                {
                    this._installedVersions |= AcapelaVersion.V9;
                    AudioLogging.Logger.Instance.Info("AcapelaHandler: Found Acapela version 9");
                }
                else
                {
                    this._acaTts9Path = string.Empty;
                    AudioLogging.Logger.Instance.Error("AcapelaHandler: Found Acapela 9 registry key, but missing or incorrect path.");
                }
            }

            if (this._installedVersions == AcapelaVersion.None)
            {
                AudioLogging.Logger.Instance.Info("AcapelaHandler: No versions of Acapela were found.");
            }
        }

        /// <summary>
        /// Returns the fixed license string passed with V6 registration; RegisterV8 and RegisterV9
        /// both pass GetV8Password instead.
        /// </summary>
        private string GetV6Password()
        {
            return "<ACAPELA_V6_PASSWORD>";
        }

        private string GetV8Password()
        {
            return "<ACAPELA_V8_PASSWORD>";
        }
    }
}
