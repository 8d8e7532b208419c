namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.DeviceType
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using Communicator.PluginBase;
    using DeviceAccess;

    /// <summary>
    /// The device visibility button's properties: the device types the button is shown on.
    /// </summary>
    public class VisibleOnDeviceButtonTypeForm : ButtonPropertiesUserControl
    {
        private readonly CheckedListBox _devicesListBox;

        public VisibleOnDeviceButtonTypeForm()
        {
            _devicesListBox = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (DeviceType type in Enum.GetValues(typeof(DeviceType)))
            {
                _devicesListBox.Items.Add(type);
            }
            Controls.Add(_devicesListBox);
        }

        public ISet<DeviceType> ShowForDevices
        {
            get { return new SortedSet<DeviceType>(_devicesListBox.CheckedItems.Cast<DeviceType>()); }
            set
            {
                for (int i = 0; i < _devicesListBox.Items.Count; i++)
                {
                    _devicesListBox.SetItemChecked(i, value.Contains((DeviceType)_devicesListBox.Items[i]));
                }
            }
        }
    }
}
