/*
 * Keeps device information keyed by port, plus a selected port that the setter limits to ports
 * already stored. Enumeration yields the ConnectedDeviceInformation values. Add takes any object
 * but stores only ConnectedDeviceInformation, keyed by its Port.
 */
using System.Collections;
using System.Collections.Generic;

namespace LanriNia.Communicator.GSM.Configure
{
    public class ConnectedDevicesCollection : IEnumerable
    {
        /// <summary>
        /// These public fields bypass the indexer and the SelectedPort check, so writing
        /// _selectedPort directly can select a port with no entry.
        /// </summary>
        public Dictionary<int, ConnectedDeviceInformation> _devices
            = new Dictionary<int, ConnectedDeviceInformation>();

        public int _selectedPort = NoPortSelected;

        public const int NoPortSelected = -1;

        public ConnectedDeviceInformation this[int port]
        {
            get
            {
                if (_devices.ContainsKey(port))
                {
                    return _devices[port];
                }
                return null;

            }
            set
            {
                _devices[port] = value;
            }
        }

        public int SelectedPort
        {
            get
            {
                return _selectedPort;
            }
            // A port that is not stored, e.g. 7 when only 3 and 5 are, resets the selection to
            // NoPortSelected instead of throwing.
            set
            {
                if (_devices.ContainsKey(value))
                {
                    _selectedPort = value;
                }
                else
                {
                    _selectedPort = NoPortSelected;
                }
            }
        }

        public int Count
        {
            get
            {
                return _devices.Count;
            }
        }

        public bool ContainsInformation(int port)
        {
            return _devices.ContainsKey(port);
        }

        public IEnumerator GetEnumerator()
        {
            return _devices.Values.GetEnumerator();
        }

        public void Add(object o)
        {
            if (o is ConnectedDeviceInformation)
            {
                ConnectedDeviceInformation deviceInfo =
                                        (ConnectedDeviceInformation)o;

                // A second entry with the same Port replaces the first, and objects of other types
                // are dropped without error.
                this[deviceInfo.Port] = deviceInfo;
            }
        }

        /// <summary>
        /// The result shares the same information objects and starts with no port selected. Entries
        /// are keyed by their own Port, which can differ from the key they were stored under.
        /// </summary>
        public ConnectedDevicesCollection FilterAvailableAtLastProbe()
        {
            ConnectedDevicesCollection filtered = new ConnectedDevicesCollection();
            foreach (ConnectedDeviceInformation di in _devices.Values)
            {
                if (di.AvailableAtLastProbe)
                {
                    filtered[di.Port] = di;

                }
            }
            return filtered;
        }

        public void Clear()
        {
            // Only the entries are removed; the selected port keeps its value.
            _devices.Clear();
        } 
    }
}
