/*
 * Exposes the Cx wireless LAN radio switch through IWLan, using CSeriesManager's shared CxApi
 * connection. CSeriesManager's static WLanEnabledChanged event is forwarded as this instance's
 * EnabledChanged.
 */
using System;

namespace LanriNia.Communicator.DeviceAccess.CSeries
{
    internal class CSeriesWLan : IWLan
    {
        internal CSeriesWLan()
        {
            CSeriesManager.WLanEnabledChanged += (o, e) =>
                {
                    // The delegate is copied first, so a handler removed between the null check
                    // and the call cannot cause a NullReferenceException.
                    EventHandler handler = EnabledChanged;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                };
        }

        public bool Enabled
        {
            get
            {
                Tobii.Cx.Client.CxApi api = CSeriesManager.GetApi();
                // Without an API the radio is reported as off.
                return api != null && api.WLanRfEnabled;
            }
            set {
                Tobii.Cx.Client.CxApi api = CSeriesManager.GetApi();
                if (api != null)
                {
                    api.WLanRfEnabled = value;
                    // The change is saved at once with StoreAllSettings; when there is no API the
                    // set is ignored.
                    api.StoreAllSettings();
                }
            }
        }

        #region IWLan Members

        public event EventHandler EnabledChanged;
        #endregion
    }
}
