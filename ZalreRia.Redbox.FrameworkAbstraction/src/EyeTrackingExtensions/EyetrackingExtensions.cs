using System;
using System.Drawing;
using ZalreRia.Redbox.FrameworkAbstraction.Eyetracking;
using TecInteractionMode = Tobii.TecSDK.Client.InteractionMode;
using TecActivationMethod = Tobii.TecSDK.Client.ActivationMethod;
using TecDwellFeedbackType = Tobii.TecSDK.Client.DwellFeedbackType;
using TecStaticFeedbackType = Tobii.TecSDK.Client.StaticFeedbackType;
using TecWindowsControlMode = Tobii.TecSDK.Client.WindowsControlMode;

namespace ZalreRia.Redbox.FrameworkAbstraction.EyeTrackingExtensions
{
    /// <summary>
    /// Maps settings values between this application's eye-tracking enums and the enums of the TEC
    /// SDK, the EyeAssist client and the settings proxies. Most conversions are lossy on purpose: a
    /// round trip through another SDK can change an unknown value into a real setting.
    /// </summary>
    static class EyeTrackingExtensions
    {
        /// <summary>
        /// Convert from System.Windows.Media.Color to ARGB integer.
        /// </summary>
        /// <param name="mediaColor"></param>
        /// <returns></returns>
        public static int ToArgb(this System.Windows.Media.Color? mediaColor)
        {
            // A missing colour becomes -1, which is also the ARGB value of opaque white
            // (0xFFFFFFFF). Callers cannot tell "no colour" from white by the result alone.
            if (!mediaColor.HasValue)
            {
                return -1;
            }

            // System.Drawing.Color is used only to pack the four channels into one int in ARGB
            // order. For example A=255, R=0, G=128, B=0 gives 0xFF008000.
            Color color = Color.FromArgb(mediaColor.Value.A, mediaColor.Value.R, mediaColor.Value.G, mediaColor.Value.B);
            return color.ToArgb();
        }

        /// <summary>
        /// Convert from ARGB integer to System.Windows.Media.Color.
        /// </summary>
        /// <param name="argb"></param>
        /// <returns></returns>
        public static System.Windows.Media.Color ToMediaColor(this int argb)
        {
            // Color.FromArgb(int) splits the packed value back into its channels. This makes the
            // method the inverse of ToArgb for any non-null colour, and -1 comes back as opaque
            // white.
            Color color = Color.FromArgb(argb);
            return System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// Convert from TecInteractionMode to our InteractionMode.
        /// </summary>
        /// <param name="tecValue">The TEC InteractionMode value to convert.</param>
        /// <returns>InteractionMode as our abstraction InteractionMode.</returns>
        public static InteractionMode ToBridge(this TecInteractionMode tecValue)
        {
            switch (tecValue)
            {
                case TecInteractionMode.InteractionOn:
                    {
                        return InteractionMode.On;
                    }

                case TecInteractionMode.InteractionOff:
                    {
                        return InteractionMode.Off;
                    }

                case TecInteractionMode.InteractionPaused:
                    {
                        return InteractionMode.Paused;
                    }

                // Any TEC value not listed here is read as Off, so an unknown mode from the SDK
                // never turns gaze control on.
                default: // this should not be reached, but in case it will happen the tracker is considered to be turned off
                    {
                        return InteractionMode.Off;
                    }
            }
        }

        /// <summary>
        /// Convert from our InteractionMode to TecInteractionMode.
        /// </summary>
        /// <param name="bridgeValue">Our InteractionMode value to convert.</param>
        /// <returns>Tec InteractionMode value as TecInteractionMode.</returns>
        public static TecInteractionMode ToTec(this InteractionMode bridgeValue)
        {
            switch (bridgeValue)
            {
                case InteractionMode.On:
                    {
                        return TecInteractionMode.InteractionOn;
                    }

                case InteractionMode.Off:
                    {
                        return TecInteractionMode.InteractionOff;
                    }

                case InteractionMode.Paused:
                    {
                        return TecInteractionMode.InteractionPaused;
                    }

                // Values of InteractionMode outside its three members, for example from a cast
                // int, are sent to the tracker as Off.
                default: // this should not be reached, but in case it will happen the tracker is considered to be turned off
                    {
                        return TecInteractionMode.InteractionOff;
                    }
            }
        }

        /// <summary>
        /// Convert from TecActivationMethod to our ActivationMethod.
        /// </summary>
        /// <param name="tecValue">TEC Activation Method value to convert.</param>
        /// <returns>Activation Method as our abstraction ActivationMethod.</returns>
        public static ActivationMethod ToBridge(this TecActivationMethod tecValue)
        {
            switch (tecValue)
            {
                case TecActivationMethod.ActivationMethodDwell:
                    {
                        return ActivationMethod.Dwell;
                    }

                case TecActivationMethod.ActivationMethodSwitch:
                    {
                        return ActivationMethod.Switch;
                    }

                case TecActivationMethod.ActivationMethodBlink:
                    {
                        return ActivationMethod.Blink;
                    }

                // Unlisted TEC values become Invalid rather than a real method, so callers can
                // detect a failed conversion.
                default: // this should not be reached, this is an error/invalid value
                    {
                        return ActivationMethod.Invalid;
                    }
            }
        }

        /// <summary>
        /// Convert from EyeAssist.Client.Interaction.ActivationMethod to our ActivationMethod.
        /// </summary>
        /// <param name="tecValue">EyeAssist Activation Method value to convert.</param>
        /// <returns>Activation Method as our abstraction ActivationMethod.</returns>
        public static ActivationMethod ToBridge(this ZalreRia.EyeAssist.Client.Interaction.ActivationMethod tecValue)
        {
            switch (tecValue)
            {
                case ZalreRia.EyeAssist.Client.Interaction.ActivationMethod.ActivationMethodDwell:
                    {
                        return ActivationMethod.Dwell;
                    }

                case ZalreRia.EyeAssist.Client.Interaction.ActivationMethod.ActivationMethodSwitch:
                    {
                        return ActivationMethod.Switch;
                    }

                case ZalreRia.EyeAssist.Client.Interaction.ActivationMethod.ActivationMethodBlink:
                    {
                        return ActivationMethod.Blink;
                    }

                // This mirrors the TEC overload: unknown EyeAssist methods come back as Invalid.
                default: // this should not be reached, this is an error/invalid value
                    {
                        return ActivationMethod.Invalid;
                    }
            }
        }

        /// <summary>
        /// Convert from our ActivationMethod to TecActivationMethod.
        /// </summary>
        /// <param name="bridgeValue">Our ActivationMethod value to convert.</param>
        /// <returns>Tec Activation Method as TecActivationMethod.</returns>
        public static TecActivationMethod ToTec(this ActivationMethod bridgeValue)
        {
            switch (bridgeValue)
            {
                case ActivationMethod.Dwell:
                    {
                        return TecActivationMethod.ActivationMethodDwell;
                    }

                case ActivationMethod.Switch:
                    {
                        return TecActivationMethod.ActivationMethodSwitch;
                    }

                case ActivationMethod.Blink:
                    {
                        return TecActivationMethod.ActivationMethodBlink;
                    }

                // Invalid and any cast value go to the tracker as Blink. Converting Invalid to the
                // tracker and back therefore yields Blink, not Invalid.
                default: // this should not be the case but since we don't know about the future we treat everything else as blink
                    {
                        return TecActivationMethod.ActivationMethodBlink;
                    }
            }
        }

        /// <summary>
        /// Convert from our ActivationMethod to  EyeAssist.Client.Interaction.ActivationMethod.
        /// </summary>
        /// <param name="bridgeValue">Our ActivationMethod value to convert.</param>
        /// <returns>Activation Method as EyeAssist.Client.Interaction.ActivationMethod.</returns>
        public static ZalreRia.EyeAssist.Client.Interaction.ActivationMethod ToEyeAssist(this ActivationMethod bridgeValue)
        {
            switch (bridgeValue)
            {
                case ActivationMethod.Dwell:
                    {
                        return ZalreRia.EyeAssist.Client.Interaction.ActivationMethod.ActivationMethodDwell;
                    }

                case ActivationMethod.Switch:
                    {
                        return ZalreRia.EyeAssist.Client.Interaction.ActivationMethod.ActivationMethodSwitch;
                    }

                case ActivationMethod.Blink:
                    {
                        return ZalreRia.EyeAssist.Client.Interaction.ActivationMethod.ActivationMethodBlink;
                    }

                // Same fallback as ToTec: Invalid and unknown values become EyeAssist Blink.
                default: // this should not be the case but since we don't know about the future we treat everything else as blink
                    {
                        return ZalreRia.EyeAssist.Client.Interaction.ActivationMethod.ActivationMethodBlink;
                    }
            }
        }

        /// <summary>
        /// Convert from TecDwellFeedbackType to our DwellFeedbackType
        /// </summary>
        /// <param name="tecValue">TEC dwell feedback type value to convert.</param>
        /// <returns>Dwell feedback type as our abstraction DwellFeedbackType</returns>
        public static DwellFeedbackType ToBridge(this TecDwellFeedbackType tecValue)
        {
            switch (tecValue)
            {
                // TEC calls the shrinking dot "Normal". Keep this pairing in step with the reverse
                // mapping in the ToTec overload for DwellFeedbackType.
                case TecDwellFeedbackType.DwellFeedbackTypeNormal:
                    {
                        return DwellFeedbackType.ShrinkingDot;
                    }

                case TecDwellFeedbackType.DwellFeedbackTypeClock:
                    {
                        return DwellFeedbackType.Clock;
                    }
                    
                case TecDwellFeedbackType.DwellFeedbackTypeInvisible:
                    {
                        return DwellFeedbackType.Invisible;
                    }
                    
                // Unlisted TEC feedback types become Invalid.
                default:
                    {
                        return DwellFeedbackType.Invalid;
                    }
            }
        }

        /// <summary>
        /// Convert from EyeAssist DwellFeedbackType to our DwellFeedbackType
        /// </summary>
        /// <param name="tecValue">EyeAssist dwell feedback type value to convert.</param>
        /// <returns>Dwell feedback type as our abstraction DwellFeedbackType</returns>
        public static DwellFeedbackType ToBridge(this ZalreRia.EyeAssist.Client.Interaction.DwellFeedbackType tecValue)
        {
            switch (tecValue)
            {
                // In EyeAssist the shrinking dot is named Default.
                case ZalreRia.EyeAssist.Client.Interaction.DwellFeedbackType.Default:
                    {
                        return DwellFeedbackType.ShrinkingDot;
                    }

                case ZalreRia.EyeAssist.Client.Interaction.DwellFeedbackType.Clock:
                    {
                        return DwellFeedbackType.Clock;
                    }

                case ZalreRia.EyeAssist.Client.Interaction.DwellFeedbackType.Invisible:
                    {
                        return DwellFeedbackType.Invisible;
                    }

                default:
                    {
                        return DwellFeedbackType.Invalid;
                    }
            }
        }

        /// <summary>
        /// Convert from our DwellFeedbackType to TecDwellFeedbackType
        /// </summary>
        /// <param name="bridgeValue">Our dwell feedback type value to convert.</param>
        /// <returns>Dwell feedback type as TecDwellFeedbackType</returns>
        public static TecDwellFeedbackType ToTec(this DwellFeedbackType bridgeValue)
        {
            switch (bridgeValue)
            {
                case DwellFeedbackType.ShrinkingDot:
                    {
                        return TecDwellFeedbackType.DwellFeedbackTypeNormal;
                    }

                case DwellFeedbackType.Clock:
                    {
                        return TecDwellFeedbackType.DwellFeedbackTypeClock;
                    }

                // Invalid and unknown values fall through to Invisible, so a bad setting shows no
                // dwell feedback rather than failing.
                case DwellFeedbackType.Invisible:
                default:
                    {
                        return TecDwellFeedbackType.DwellFeedbackTypeInvisible;
                    }
            }
        }

        /// <summary>
        /// Convert from our DwellFeedbackType to EyeAssist DwellFeedbackType
        /// </summary>
        /// <param name="bridgeValue">Our dwell feedback type value to convert.</param>
        /// <returns>Dwell feedback type as EyeAssist DwellFeedbackType</returns>
        public static ZalreRia.EyeAssist.Client.Interaction.DwellFeedbackType ToEyeAssist(this DwellFeedbackType bridgeValue)
        {
            switch (bridgeValue)
            {
                case DwellFeedbackType.ShrinkingDot:
                    {
                        return ZalreRia.EyeAssist.Client.Interaction.DwellFeedbackType.Default;
                    }

                case DwellFeedbackType.Clock:
                    {
                        return ZalreRia.EyeAssist.Client.Interaction.DwellFeedbackType.Clock;
                    }

                // Same fallback as the TEC overload: Invalid and unknown values map to Invisible.
                case DwellFeedbackType.Invisible:
                default:
                    {
                        return ZalreRia.EyeAssist.Client.Interaction.DwellFeedbackType.Invisible;
                    }
            }
        }

        /// <summary>
        /// Convert from TecStaticFeedbackType to our StaticFeedbackType
        /// </summary>
        /// <param name="tecValue">TEC static feedback type value to convert.</param>
        /// <returns>Static feedback type as our abstraction StaticFeedbackType</returns>
        public static StaticFeedbackType ToBridge(this TecStaticFeedbackType tecValue)
        {
            switch (tecValue)
            {
                // TEC calls the pulsating dot "Normal".
                case TecStaticFeedbackType.StaticFeedbackTypeNormal:
                    {
                        return StaticFeedbackType.PulsatingDot;
                    }

                case TecStaticFeedbackType.StaticFeedbackTypeInvisible:
                    {
                        return StaticFeedbackType.Invisible;
                    }

                // Unlisted TEC static feedback types become Invalid.
                default:
                    {
                        return StaticFeedbackType.Invalid;
                    }
            }
        }

        /// <summary>
        /// Convert from FrameworkAbstraction StaticFeedbackType to our StaticFeedbackType
        /// </summary>
        /// <param name="tecValue">FrameworkAbstraction static feedback type value to convert.</param>
        /// <returns>Static feedback type as our abstraction StaticFeedbackType</returns>
        public static StaticFeedbackType ToBridge(this ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.StaticFeedbackType tecValue)
        {
            switch (tecValue)
            {
                case ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.StaticFeedbackType.PulsatingDot:
                    {
                        return StaticFeedbackType.PulsatingDot;
                    }

                case ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.StaticFeedbackType.Invisible:
                    {
                        return StaticFeedbackType.Invisible;
                    }

                // Unlisted settings-proxy values become Invalid.
                default:
                    {
                        return StaticFeedbackType.Invalid;
                    }
            }
        }

        /// <summary>
        /// Convert from our StaticFeedbackType to TecStaticFeedbackType
        /// </summary>
        /// <param name="bridgeValue">Our static feedback type value to convert.</param>
        /// <returns>Static feedback type as TecStaticFeedbackType</returns>
        public static TecStaticFeedbackType ToTec(this StaticFeedbackType bridgeValue)
        {
            switch (bridgeValue)
            {
                case StaticFeedbackType.PulsatingDot:
                    {
                        return TecStaticFeedbackType.StaticFeedbackTypeNormal;
                    }

                // Invalid and unknown values are sent as Invisible.
                case StaticFeedbackType.Invisible:
                default:
                    {
                        return TecStaticFeedbackType.StaticFeedbackTypeInvisible;
                    }
            }
        }

        /// <summary>
        /// Convert from our StaticFeedbackType to FrameworkAbstraction StaticFeedbackType
        /// </summary>
        /// <param name="bridgeValue">Our static feedback type value to convert.</param>
        /// <returns>Static feedback type as FrameworkAbstraction StaticFeedbackType</returns>
        public static ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.StaticFeedbackType ToFrameworkAbstraction(this StaticFeedbackType bridgeValue)
        {
            switch (bridgeValue)
            {
                case StaticFeedbackType.PulsatingDot:
                    {
                        return ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.StaticFeedbackType.PulsatingDot;
                    }

                // Invalid and unknown values are sent as Invisible.
                case StaticFeedbackType.Invisible:
                default:
                    {
                        return ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.StaticFeedbackType.Invisible;
                    }
            }
        }


        /// <summary>
        /// Convert from TecWindowsControlMode to our WindowsControlMode
        /// </summary>
        /// <param name="tecValue">TEC windows control mode value to convert.</param>
        /// <returns>Windows control mode as our abstraction WindowsControlMode</returns>
        public static WindowsControlMode ToBridge(this TecWindowsControlMode tecValue)
        {
            switch (tecValue)
            {
                case TecWindowsControlMode.WindowsControlModeEmulateMouse:
                    {
                        return WindowsControlMode.MouseEmulation;
                    }

                case TecWindowsControlMode.WindowsControlModeGaze:
                    {
                        return WindowsControlMode.GazeSelection;
                    }

                // Unlisted TEC control modes become Invalid.
                default:
                    {
                        return WindowsControlMode.Invalid;
                    }
            }
        }

        /// <summary>
        /// Convert from our WindowsControlMode to TecWindowsControlMode
        /// </summary>
        /// <param name="bridgeValue">Our windows control mode value to convert.</param>
        /// <returns>Windows control mode as TecWindowsControlMode</returns>
        public static TecWindowsControlMode ToTec(this WindowsControlMode bridgeValue)
        {
            switch (bridgeValue)
            {
                case WindowsControlMode.MouseEmulation:
                    {
                        return TecWindowsControlMode.WindowsControlModeEmulateMouse;
                    }

                // Invalid and unknown values fall back to gaze selection.
                case WindowsControlMode.GazeSelection:
                default:
                    {
                        return TecWindowsControlMode.WindowsControlModeGaze;
                    }
            }
        }

        /// <summary>
        /// Convert from eyeAssist.StaticFeedbackType to Tec.StaticFeedbackType
        /// </summary>
        /// <param name="eyeAssistValue">eyeAssist static feedback type value to convert.</param>
        /// <returns>Static feedback type as Tec.StaticFeedbackType</returns>
        internal static TecStaticFeedbackType ToTec(this ZalreRia.EyeAssist.Client.Interaction.StaticFeedbackType eyeAssistValue)
        {
            switch (eyeAssistValue)
            {
                case ZalreRia.EyeAssist.Client.Interaction.StaticFeedbackType.PulsatingDot:
                    {
                        return TecStaticFeedbackType.StaticFeedbackTypeNormal;
                    }

                // Unknown EyeAssist values map to TEC Invisible. This converter translates
                // straight between the two SDKs without going through this application's enum.
                case ZalreRia.EyeAssist.Client.Interaction.StaticFeedbackType.Invisible:
                default:
                    {
                        return TecStaticFeedbackType.StaticFeedbackTypeInvisible;
                    }
            }
        }

        /// <summary>
        /// Convert from Tec.StaticFeedbackType to eyeAssist.StaticFeedbackType
        /// </summary>
        /// <param name="tecValue">Tec static feedback type value to convert.</param>
        /// <returns>Static feedback type as eyeAssist.StaticFeedbackType</returns>
        internal static ZalreRia.EyeAssist.Client.Interaction.StaticFeedbackType ToEyeAssit(this TecStaticFeedbackType tecValue)
        {
            switch (tecValue)
            {
                case TecStaticFeedbackType.StaticFeedbackTypeNormal:
                    {
                        return ZalreRia.EyeAssist.Client.Interaction.StaticFeedbackType.PulsatingDot;
                    }

                // Unknown TEC values map to EyeAssist Invisible.
                case TecStaticFeedbackType.StaticFeedbackTypeInvisible:
                default:
                    {
                        return ZalreRia.EyeAssist.Client.Interaction.StaticFeedbackType.Invisible;
                    }
            }
        }

        /// <summary>
        /// Convert from eyeAssist.StaticFeedbackType to our StaticFeedbackType
        /// </summary>
        /// <param name="eyeAssistValue">eyeAssist static feedback type value to convert.</param>
        /// <returns>Static feedback type as our abstraction StaticFeedbackType</returns>
        internal static StaticFeedbackType ToBridge(this ZalreRia.EyeAssist.Client.Interaction.StaticFeedbackType eyeAssistValue)
        {
            switch (eyeAssistValue)
            {
                case ZalreRia.EyeAssist.Client.Interaction.StaticFeedbackType.PulsatingDot:
                    {
                        return StaticFeedbackType.PulsatingDot;
                    }

                // Unlike the TEC and proxy overloads, this never returns Invalid: any unlisted
                // EyeAssist value reads as Invisible.
                case ZalreRia.EyeAssist.Client.Interaction.StaticFeedbackType.Invisible:
                default:
                    {
                        return StaticFeedbackType.Invisible;
                    }
            }
        }

        /// <summary>
        /// Convert from our StaticFeedbackType to eyeAssist.StaticFeedbackType
        /// </summary>
        /// <param name="bridgeValue">Bridge static feedback type value to convert.</param>
        /// <returns>Static feedback type as eyeAssist.StaticFeedbackType</returns>
        internal static ZalreRia.EyeAssist.Client.Interaction.StaticFeedbackType ToEyeAssist(this StaticFeedbackType bridgeValue)
        {
            switch (bridgeValue)
            {
                case StaticFeedbackType.PulsatingDot:
                    {
                        return ZalreRia.EyeAssist.Client.Interaction.StaticFeedbackType.PulsatingDot;
                    }

                // Invalid and unknown values are sent as Invisible.
                case StaticFeedbackType.Invisible:
                default:
                    {
                        return ZalreRia.EyeAssist.Client.Interaction.StaticFeedbackType.Invisible;
                    }
            }
        }

        /// <summary>
        /// Convert from FrameworkAbstraction ActivationMethod to Tec.ActivationMethod
        /// </summary>
        /// <param name="frameworkAbstractionValue">FrameworkAbstraction activation method value to convert.</param>
        /// <returns>Activation method as Tec.ActivationMethod</returns>
        internal static TecActivationMethod ToTec(this ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.ActivationMethod frameworkAbstractionValue)
        {
            switch (frameworkAbstractionValue)
            {
                case ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.ActivationMethod.Blink:
                    {
                        return TecActivationMethod.ActivationMethodBlink;
                    }

                case ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.ActivationMethod.Switch:
                    {
                        return TecActivationMethod.ActivationMethodSwitch;
                    }

                // Unknown settings-proxy methods are treated as Dwell. The TEC direction uses
                // Blink as its fallback, so the two paths disagree on unknown input.
                case ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.ActivationMethod.Dwell:
                default:
                    {
                        return TecActivationMethod.ActivationMethodDwell;
                    }
            }
        }

        /// <summary>
        /// Convert from FrameworkAbstraction Activation Method to
        /// ZalreRia.Redbox.FrameworkAbstraction.Eyetracking.ActivationMethod
        /// </summary>
        /// <param name="frameworkAbstractionValue"></param>
        /// <returns></returns>
        internal static ActivationMethod ToBridge(this ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.ActivationMethod frameworkAbstractionValue)
        {
            switch (frameworkAbstractionValue)
            {
                case ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.ActivationMethod.Blink:
                    {
                        return ActivationMethod.Blink;
                    }

                case ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.ActivationMethod.Switch:
                    {
                        return ActivationMethod.Switch;
                    }

                // Unlike the TEC and EyeAssist overloads, this never returns Invalid: unknown
                // proxy values read as Dwell.
                case ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.ActivationMethod.Dwell:
                default:
                    {
                        return ActivationMethod.Dwell;
                    }
            }
        }

        /// <summary>
        /// Convert from our ActivationMethod value to
        /// ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.ActivationMethod.
        /// </summary> 
        /// <param name="bridgeValue">The Bridge's ActivationMethod value to convert.</param>
        /// <returns>The converted value.</returns>
        internal static ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.ActivationMethod ToFrameworkAbstraction(this ActivationMethod bridgeValue)
        {
            switch (bridgeValue)
            {
                case ActivationMethod.Blink:
                    {
                        return ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.ActivationMethod.Blink;
                    }

                case ActivationMethod.Switch:
                    {
                        return ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.ActivationMethod.Switch;
                    }

                // Invalid and unknown values are stored as Dwell here, whereas the TEC and
                // EyeAssist paths send Blink.
                case ActivationMethod.Dwell:
                default:
                    {
                        return ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.ActivationMethod.Dwell;
                    }
            }
        }

        /// <summary>
        /// Convert from ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.DwellFeedbackType to our DwellFeedbackType
        /// </summary>
        /// <param name="eyeAssistValue">ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.DwellFeedbackType value to convert.</param>
        /// <returns>Dwell feedback type as our abstraction DwellFeedbackType</returns>
        internal static DwellFeedbackType ToBridge(this ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.DwellFeedbackType eyeAssistValue)
        {
            switch (eyeAssistValue)
            {
                case ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.DwellFeedbackType.Clock:
                    {
                        return DwellFeedbackType.Clock;
                    }

                case ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.DwellFeedbackType.Default:
                    {
                        return DwellFeedbackType.ShrinkingDot;
                    }

                case ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.DwellFeedbackType.Invisible:
                    {
                        return DwellFeedbackType.Invisible;
                    }

                // Unlisted proxy values, including Undefined, become Invalid.
                default:
                    return DwellFeedbackType.Invalid;
            }
        }

        /// <summary>
        /// Convert from our DwellFeedbackType to ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.DwellFeedbackType
        /// </summary>
        /// <param name="bridgeValue">Our dwell feedback type value to convert.</param>
        /// <returns>Dwell feedback type as ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.DwellFeedbackType</returns>
        internal static ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.DwellFeedbackType ToFrameworkAbstraction(this DwellFeedbackType bridgeValue)
        {
            switch (bridgeValue)
            {
                case DwellFeedbackType.Clock:
                    {
                        return ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.DwellFeedbackType.Clock;
                    }

                case DwellFeedbackType.ShrinkingDot:
                    {
                        return ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.DwellFeedbackType.Default;
                    }

                case DwellFeedbackType.Invisible:
                    {
                        return ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.DwellFeedbackType.Invisible;
                    }

                // Only this mapping keeps the invalid state: Invalid and unknown values go to the
                // proxy's Undefined instead of a visible style.
                default:
                case DwellFeedbackType.Invalid:
                    return ZalreRia.FrameworkAbstraction.Client.Proxies.Settings.Enums.Interaction.DwellFeedbackType.Undefined;
            }
        }


        /// <summary>
        /// Convert our RegionRect type to a Windows-based WPF Rectangle.
        /// </summary>
        /// <param name="bridgeRect">Region Rectangle to convert.</param>
        /// <returns>A WPF Rectangle.</returns>
        internal static System.Windows.Rect ToWRect(this RegionRect bridgeRect)
        {
            // The fields are copied unchanged, so the resulting Rect stays in the normalised 0-1
            // screen units described on RegionRect, not in pixels or device-independent units.
            return new System.Windows.Rect(bridgeRect.X, bridgeRect.Y, bridgeRect.Width, bridgeRect.Height);
        }
    }
}
