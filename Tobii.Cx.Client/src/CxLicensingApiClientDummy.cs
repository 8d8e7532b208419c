/*
 * Implements the licensing service interface in memory, so LicensingApi.Connect can use it instead
 * of a server when UtilityApi.UseServerDummy is set. A static license list, seeded with two
 * entries, is shared by every instance and survives reconnects, while the trial state belongs to
 * each instance and starts over with each new object. Enabled applications and devices are
 * recomputed on every call by OR-ing the flags of all listed licenses, or every enum value while a
 * trial runs. StartTrial and AddLicense call the callback's LicenseChanged synchronously, which in
 * LicensingApi marks its caches dirty and notifies listeners.
 */
using System.Collections.Generic;
using System.Linq;
using log4net;
using Tobii.Cx.Common.Licenses;

namespace Tobii.Cx.Client
{
    /// <summary>
    /// CxLicensingApiClientDummy
    /// </summary>
    public class CxLicensingApiClientDummy : Server.ICxLicensingApi
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(CxLicensingApiClientDummy));

        private Server.ICxLicensingApiCallback _callBack;
        private bool _subscribed;

        /// <summary>
        /// Static, so licenses added through one instance stay visible to all later instances for
        /// the life of the process.
        /// </summary>
        protected static IList<LicenseListData> _licenses = new List<LicenseListData>();

        /// <summary>
        /// Seeds the two licenses once per process; with them, EnabledDevices outside a trial
        /// yields Joystick | WLAN | IR | GSM and EnabledApplications yields None.
        /// </summary>
        static CxLicensingApiClientDummy()
        {
            LicenseListData license = new LicenseListData
            {
                licenseCode = "12345-67890-ABCDE-FGHIJ",
                licensedApplications = LicApplicationFlags.None,
                licensedHardware = LicHardwareFlags.WLAN | LicHardwareFlags.IR,
            };
            _licenses.Add(license);
            license = new LicenseListData
            {
                licenseCode = "ABCDE-FGHIJ-12345-67890",
                licensedApplications = LicApplicationFlags.None,
                licensedHardware = LicHardwareFlags.GSM
            };
            _licenses.Add(license);
        }

        /// <summary>
        /// callBack may be null; StartTrial and AddLicense then skip the notification.
        /// </summary>
        public CxLicensingApiClientDummy(Server.ICxLicensingApiCallback callBack)
        {
            _callBack = callBack;
        }

        /// <summary>
        /// ApplicationEnabled
        /// The given application is enabled.
        /// </summary>
        public bool ApplicationEnabled(LicApplicationFlags which)
        {
            // Any overlap is enough: outside a trial, with only the seeded licenses, this returns
            // false for every value, and asking for None also gives false because x & None is
            // None.
            return ((EnabledApplications() & which) != LicApplicationFlags.None);
        }

        /// <summary>
        /// DeviceEnabled
        /// The given device is enabled.
        /// </summary>
        public bool DeviceEnabled(LicHardwareFlags which)
        {
            // Any shared bit is enough: DeviceEnabled(GSM | GPS) is true with only the seeded
            // licenses because GSM overlaps, whereas LicensingApi.DeviceEnabled requires every
            // requested bit.
            return ((EnabledDevices() & which) != LicHardwareFlags.None);
        }

        /// <summary>
        /// EnabledApplications
        /// </summary>
        public LicApplicationFlags EnabledApplications()
        {
            LicApplicationFlags allApplications = LicApplicationFlags.None;
            if (IsTrying())
            {
                LicApplicationFlags[] setFlags = (LicApplicationFlags[])System.Enum.GetValues(typeof(LicApplicationFlags));
                foreach (LicApplicationFlags flags in setFlags)
                {
                    allApplications |= flags;
                }
            }
            else
            {
                foreach (LicenseListData license in _licenses)
                {
                    allApplications |= license.licensedApplications;
                }
            }
            return allApplications;
        }

        /// <summary>
        /// EnabledDevices
        /// </summary>
        public LicHardwareFlags EnabledDevices()
        {
            // Joystick is always included, even with no licenses.
            LicHardwareFlags allDevices = LicHardwareFlags.Joystick;
            if (IsTrying())
            {
                LicHardwareFlags[] setFlags = (LicHardwareFlags[])System.Enum.GetValues(typeof(LicHardwareFlags));
                foreach (LicHardwareFlags flags in setFlags)
                {
                    allDevices |= flags;
                }
            }
            else
            {
                foreach (LicenseListData license in _licenses)
                {
                    allDevices |= license.licensedHardware;
                }
            }

            return allDevices;
        }

        /// <summary>
        /// HasTried
        /// </summary>
        private bool _hasTried = false;
        public bool HasTried()
        {
            return _hasTried;
        }

        /// <summary>
        /// IsTrying
        /// </summary>
        private bool _isTrying = false;
        public bool IsTrying()
        {
            return _isTrying;
        }

        /// <summary>
        /// TrialTimeLeft
        /// </summary>
        private int _trialTimeLeft = 0;

        public int TrialTimeLeft()
        {
            return _trialTimeLeft;
        }

        /// <summary>
        /// StartTrial
        /// </summary>
        public bool StartTrial()
        {
            // A trial starts only while TrialTimeLeft is 0; it is then set to 30 and nothing here
            // lowers it, so a second call on the same instance returns false.
            bool bRet = (TrialTimeLeft() == 0);
            if (bRet)
            {
                Log.Debug("StartTrial");
                _trialTimeLeft = 30;
                _isTrying = true;
                _hasTried = true;

                if (_callBack != null)
                {
                    Log.Debug("StartTrial: _callBack.LicenseChanged");
                    // The event args are sent with default field values; LicensingApi reacts by
                    // marking its cached license, device and trial data dirty.
                    LicenseEventArgs eventToTransmitt = new LicenseEventArgs();
                    _callBack.LicenseChanged(eventToTransmitt);
                }
            }
            return bRet;
        }

        /// <summary>
        /// GetLicenseData
        /// </summary>
        public LicenseListData[] GetLicenseData()
        {
            // Returns a new array, so callers cannot add to or remove from the shared list through
            // it.
            return _licenses.ToArray();
        }

        /// <summary>
        /// AddLicense
        /// </summary>
        public bool AddLicense(string license)
        {
            // Any string is accepted, duplicates included, and always grants GPS only.
            LicenseListData data = new LicenseListData
            {
                licenseCode = license,
                licensedApplications = LicApplicationFlags.None,
                licensedHardware = LicHardwareFlags.GPS
            };
            // Goes into the static list, so the GPS grant persists across instances; e.g.
            // EnabledDevices outside a trial becomes Joystick | WLAN | IR | GSM | GPS.
            _licenses.Add(data);

            if (_callBack != null)
            {
                LicenseEventArgs eventToTransmitt = new LicenseEventArgs();
                _callBack.LicenseChanged(eventToTransmitt);
            }
            return true;
        }

        /// <summary>
        /// Refresh
        /// </summary>
        public void Refresh()
        {
        }

        /// <summary>
        /// LicensingApi.Connect calls this when its subscription counter goes from 0 to 1; here it
        /// only records the flag.
        /// </summary>
        public void Subscribe()
        {
            _subscribed = true;
        }

        /// <summary>
        /// Called by LicensingApi.Disconnect while its counter is positive, before the instance is
        /// dropped.
        /// </summary>
        public void UnSubscribe()
        {
            _subscribed = false;
        }

    }
}
