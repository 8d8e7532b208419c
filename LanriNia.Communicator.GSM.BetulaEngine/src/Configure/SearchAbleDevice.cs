/*
 * Represents one discovered phone as a list row. The row text is the device name, and a second
 * column shows its supported profiles. The index is kept for connecting. Setting the iPhone flag
 * rebuilds the profile column, which is how an asterisk can be added after construction.
 */
using System.Windows.Forms;

namespace LanriNia.Communicator.GSM.BetulaEngine.Configure
{
    /// <summary>
    ///    Describes a Device that can be searched for, discovered and paired with
    /// </summary>
    public class SearchAbleDevice : ListViewItem
    {
        private readonly string _deviceName;
        private readonly int _index;
        private bool _isiPhone;

        public SearchAbleDevice(string deviceName, PhoneProfileSupport phoneProfileSupport, int index) : base(deviceName)
        {
            _deviceName = deviceName;
            ProfileSupport = phoneProfileSupport;
            _index = index;
            UpdateSubItems();
        }

        public int DeviceIndex
        {
            get { return _index; }
        }

        public string DeviceName
        {
            get { return _deviceName; }
        }

        public bool IsiPhone
        {
            get { return _isiPhone; }
            set
            {
                _isiPhone = value;
                UpdateSubItems();
            }
        }

        public PhoneProfileSupport ProfileSupport { get; set; }

        /// <summary>
        /// Example: HfpAndMap on an iPhone gives the HFPandMAP resource text followed by "*". Any
        /// value outside the three listed cases throws ArgumentOutOfRangeException, and that also
        /// reaches the constructor.
        /// </summary>
        private string GetProfileSupportText()
        {
            switch (ProfileSupport)
            {
                case PhoneProfileSupport.Hfp:
                    return Properties.Resources.HFP;
                case PhoneProfileSupport.Map:
                    return Properties.Resources.MAP;
                case PhoneProfileSupport.HfpAndMap:
                    string supportText = Properties.Resources.HFPandMAP;
                    return IsiPhone ? supportText + "*" : supportText;
            }
            throw new System.ArgumentOutOfRangeException();
        }

        private void UpdateSubItems()
        {
            // Clearing first and resetting Text leaves exactly one profile column after repeated
            // calls, instead of appending another each time.
            SubItems.Clear();
            Text = _deviceName;
            SubItems.Add(GetProfileSupportText());
        }
    }
}
