/*
 * Converts the ten-step Cx backlight setting to and from integer percentages, using a
 * LevelConverter built from two index-matched arrays. Every operation fetches the API through
 * CSeriesManager.GetApi, so it uses the manager's single connection. When GetApi yields null, each
 * operation quietly does nothing, and the getter falls back to a fixed value. Change notifications
 * start at the CxApi PropertyChanged handler in CSeriesManager, pass through its static
 * BackLightLevelChanged event, and are raised here as LevelChanged.
 */
using System;
using Tobii.Cx.Common;
using LanriNia.Communicator.DeviceAccess.Util;

namespace LanriNia.Communicator.DeviceAccess.CSeries
{
    internal class CSeriesLcdBacklight : ILcdBacklight
    {
        /// <summary>
        /// Level, IncreaseLevel and DecreaseLevel all go through this one converter, so reads,
        /// writes and steps use the same ten-entry table.
        /// </summary>
        private readonly LevelConverter<LcdBacklightLevel> _converter;

        internal CSeriesLcdBacklight()
        {
            // Both arrays are matched by index and must stay the same length. For example, 56%
            // corresponds to Level_6.
            var supportedPercents = new[] { 0, 11, 22, 33, 44, 56, 67, 78, 89, 100 };
            var cxBlLevelMap = new[]
                                        {
                                            LcdBacklightLevel.Level_1,
                                            LcdBacklightLevel.Level_2,
                                            LcdBacklightLevel.Level_3,
                                            LcdBacklightLevel.Level_4,
                                            LcdBacklightLevel.Level_5,
                                            LcdBacklightLevel.Level_6,
                                            LcdBacklightLevel.Level_7,
                                            LcdBacklightLevel.Level_8,
                                            LcdBacklightLevel.Level_9,
                                            LcdBacklightLevel.Level_10,
                                        };
            _converter = new LevelConverter<LcdBacklightLevel>(supportedPercents, cxBlLevelMap);

            // Subscribing to the static event keeps this instance reachable through CSeriesManager
            // for as long as the handler stays attached.
            CSeriesManager.BackLightLevelChanged +=
                (s, e) => EventHelper.Fire(LevelChanged, this, e);
        }

        public int Level
        {
            get
            {
                Tobii.Cx.Client.CxApi api = CSeriesManager.GetApi();
                if (api == null)
                {
                    // GetApi returns null on non-C-Series machines and when the Cx service could
                    // not be reached, so the getter then reports full brightness instead of
                    // failing.
                    return 100; // assume a value
                }
                return _converter.PercentageOf(api.LcdBacklightLevel);
            }
            set
            {
                // The request is logged before the API is fetched, so it appears in the log even
                // when no API is available and nothing changes.
                Logger.Instance.Debug(string.Format("Setting LCD backlight level to {0}%. (via CxAPI)", value));
                Tobii.Cx.Client.CxApi api = CSeriesManager.GetApi();
                if (api != null)
                {
                    api.LcdBacklightLevel = _converter.NearestValue(value);
                    api.StoreAllSettings(); // Without this call, the value is lost when restarting the service.
                }
            }
        }

        public void IncreaseLevel()
        {
            Tobii.Cx.Client.CxApi api = CSeriesManager.GetApi();
            if (api != null)
            {
                // Unlike the Level setter, the step changes here and in DecreaseLevel do not call
                // StoreAllSettings.
                api.LcdBacklightLevel = _converter.IncreaseLevel(api.LcdBacklightLevel);
            }
        }

        public void DecreaseLevel()
        {
            Tobii.Cx.Client.CxApi api = CSeriesManager.GetApi();
            if (api != null)
            {
                api.LcdBacklightLevel = _converter.DecreaseLevel(api.LcdBacklightLevel);
            }
        }

        #region ILcdBacklight Members

        public event EventHandler LevelChanged;

        #endregion

        #region IDisposable Members

        /// <summary>
        /// There is nothing to release here, and the static event subscription made in the
        /// constructor stays in place.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
