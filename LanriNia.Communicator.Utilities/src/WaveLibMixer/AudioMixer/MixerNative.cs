using System;
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.Utilities.WaveLibMixer.AudioMixer
{
    /// <summary>
    /// The winmm.dll mixer functions and structures behind Mixers, MixerLines and MixerLine.
    /// </summary>
    internal static class MixerNative
    {
        public const int MMSYSERR_NOERROR = 0;
        public const uint MIXER_OBJECTF_MIXER = 0x00000000;
        public const uint MIXER_GETLINEINFOF_COMPONENTTYPE = 0x00000003;
        public const uint MIXER_GETLINECONTROLSF_ONEBYTYPE = 0x00000002;
        public const uint MIXER_GETCONTROLDETAILSF_VALUE = 0x00000000;
        public const uint MIXER_SETCONTROLDETAILSF_VALUE = 0x00000000;
        public const uint MIXERCONTROL_CONTROLTYPE_VOLUME = 0x50030001;
        public const uint MIXERCONTROL_CONTROLTYPE_MUTE = 0x20010002;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct MIXERLINE
        {
            public int cbStruct;
            public int dwDestination;
            public int dwSource;
            public int dwLineID;
            public int fdwLine;
            public IntPtr dwUser;
            public int dwComponentType;
            public int cChannels;
            public int cConnections;
            public int cControls;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szShortName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string szName;
            public int dwType;
            public int dwDeviceID;
            public short wMid;
            public short wPid;
            public int vDriverVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string szPname;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct MIXERLINECONTROLS
        {
            public int cbStruct;
            public int dwLineID;
            public int dwControlType;
            public int cControls;
            public int cbmxctrl;
            public IntPtr pamxctrl;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct MIXERCONTROL
        {
            public int cbStruct;
            public int dwControlID;
            public int dwControlType;
            public int fdwControl;
            public int cMultipleItems;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szShortName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string szName;
            public int lMinimum;
            public int lMaximum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public int[] reservedBounds;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public int[] reservedMetrics;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct MIXERCONTROLDETAILS
        {
            public int cbStruct;
            public int dwControlID;
            public int cChannels;
            public IntPtr item;
            public int cbDetails;
            public IntPtr paDetails;
        }

        [DllImport("winmm.dll")]
        public static extern int mixerGetNumDevs();

        [DllImport("winmm.dll")]
        public static extern int mixerOpen(out IntPtr phmx, int uMxId, IntPtr dwCallback, IntPtr dwInstance, uint fdwOpen);

        [DllImport("winmm.dll")]
        public static extern int mixerClose(IntPtr hmx);

        [DllImport("winmm.dll", CharSet = CharSet.Unicode, EntryPoint = "mixerGetLineInfoW")]
        public static extern int mixerGetLineInfo(IntPtr hmxobj, ref MIXERLINE pmxl, uint fdwInfo);

        [DllImport("winmm.dll", CharSet = CharSet.Unicode, EntryPoint = "mixerGetLineControlsW")]
        public static extern int mixerGetLineControls(IntPtr hmxobj, ref MIXERLINECONTROLS pmxlc, uint fdwControls);

        [DllImport("winmm.dll", EntryPoint = "mixerGetControlDetailsW")]
        public static extern int mixerGetControlDetails(IntPtr hmxobj, ref MIXERCONTROLDETAILS pmxcd, uint fdwDetails);

        [DllImport("winmm.dll")]
        public static extern int mixerSetControlDetails(IntPtr hmxobj, ref MIXERCONTROLDETAILS pmxcd, uint fdwDetails);

        /// <summary>
        /// Finds the line's control of the given type; false when the line has none.
        /// </summary>
        public static bool GetControl(IntPtr mixer, int lineId, uint controlType, out MIXERCONTROL control)
        {
            control = new MIXERCONTROL();
            int size = Marshal.SizeOf(typeof(MIXERCONTROL));
            IntPtr buffer = Marshal.AllocCoTaskMem(size);
            try
            {
                MIXERLINECONTROLS controls = new MIXERLINECONTROLS
                {
                    cbStruct = Marshal.SizeOf(typeof(MIXERLINECONTROLS)),
                    dwLineID = lineId,
                    dwControlType = unchecked((int)controlType),
                    cControls = 1,
                    cbmxctrl = size,
                    pamxctrl = buffer
                };
                if (mixerGetLineControls(mixer, ref controls, MIXER_OBJECTF_MIXER | MIXER_GETLINECONTROLSF_ONEBYTYPE) != MMSYSERR_NOERROR)
                {
                    return false;
                }
                control = (MIXERCONTROL)Marshal.PtrToStructure(buffer, typeof(MIXERCONTROL));
                return true;
            }
            finally
            {
                Marshal.FreeCoTaskMem(buffer);
            }
        }

        /// <summary>
        /// Reads (or, with write set, writes) one 32-bit value per channel of a control.
        /// </summary>
        public static void Details(IntPtr mixer, int controlId, int[] values, bool write)
        {
            IntPtr buffer = Marshal.AllocCoTaskMem(4 * values.Length);
            try
            {
                if (write)
                {
                    Marshal.Copy(values, 0, buffer, values.Length);
                }
                MIXERCONTROLDETAILS details = new MIXERCONTROLDETAILS
                {
                    cbStruct = Marshal.SizeOf(typeof(MIXERCONTROLDETAILS)),
                    dwControlID = controlId,
                    cChannels = values.Length,
                    cbDetails = 4,
                    paDetails = buffer
                };
                int result = write
                    ? mixerSetControlDetails(mixer, ref details, MIXER_OBJECTF_MIXER | MIXER_SETCONTROLDETAILSF_VALUE)
                    : mixerGetControlDetails(mixer, ref details, MIXER_OBJECTF_MIXER | MIXER_GETCONTROLDETAILSF_VALUE);
                if (result != MMSYSERR_NOERROR)
                {
                    throw new InvalidOperationException("The mixer refused the call (error " + result + ").");
                }
                if (!write)
                {
                    Marshal.Copy(buffer, values, 0, values.Length);
                }
            }
            finally
            {
                Marshal.FreeCoTaskMem(buffer);
            }
        }
    }
}
