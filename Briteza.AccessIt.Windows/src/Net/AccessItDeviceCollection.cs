/*
 * Mirrors an observable collection of devices into a dictionary keyed by Identifier and turns the
 * collection's changes into two callbacks. OnCollectionChanged fires after each add, remove or
 * reset. OnDeviceChanged fires for each added or removed device and for every property change of a
 * subscribed device. Null entries are skipped throughout.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

using Briteza.AccessIt;


namespace Briteza.AccessIt.Windows.Net
{
	public class AccessItDeviceCollection
	{
		public EventHandler OnCollectionChanged;
		public AccessItDeviceChangeHandler OnDeviceChanged;

		private ReadOnlyObservableCollection<IAccessItDevice> _Devices;
		private Dictionary<string, IAccessItDevice> _LocalDevices = new Dictionary<string, IAccessItDevice>();

		/// <summary>
		/// Rebuilds the dictionary from the current contents of the source collection.
		/// </summary>
		private void ResetLocalList()
		{
			_LocalDevices.Clear();
			foreach (IAccessItDevice device in _Devices)
			{
				if (device == null)
					continue;
				_LocalDevices.Add(device.Identifier, device);
			}
		}

		public AccessItDeviceCollection(ReadOnlyObservableCollection<IAccessItDevice> devices)
		{
			this._Devices = devices;
			foreach (IAccessItDevice device in devices)
			{
				// When identifiers repeat, the first device is kept, and only that device is
				// subscribed to property changes.
				if (device == null || _LocalDevices.ContainsKey(device.Identifier))
					continue;
				_LocalDevices.Add(device.Identifier, device);
				device.PropertyChanged += OnDevicePropertyChanged;
			}
			((INotifyCollectionChanged)devices).CollectionChanged += AccessItDevices_CollectionChanged;
		}

		private void AccessItDevices_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					foreach (IAccessItDevice device in e.NewItems)
					{
						if (device == null)
							continue;
						_LocalDevices.Add(device.Identifier, device);
						device.PropertyChanged += OnDevicePropertyChanged;
						OnDeviceChanged?.Invoke(this, new AccessItDeviceChangeEventArgs(device, DeviceChangeType.Add));
					}
					OnCollectionChanged?.Invoke(this, EventArgs.Empty);
					break;
				case NotifyCollectionChangedAction.Remove:
					foreach (IAccessItDevice device in e.OldItems)
					{
						// A device that was never tracked is ignored, so no Remove notification is
						// raised for it.
						if (device == null || !_LocalDevices.ContainsKey(device.Identifier))
							continue;
						device.PropertyChanged -= OnDevicePropertyChanged;
						_LocalDevices.Remove(device.Identifier);
						OnDeviceChanged?.Invoke(this, new AccessItDeviceChangeEventArgs(device, DeviceChangeType.Remove));
					}
					OnCollectionChanged?.Invoke(this, EventArgs.Empty);

					break;
				case NotifyCollectionChangedAction.Reset:
					ResetLocalList();
					OnCollectionChanged?.Invoke(this, EventArgs.Empty);
					break;
				// Move and Replace actions raise no notifications.
				default:
					break;
			}
		}

		private void OnDevicePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The sender is the device whose property changed, and the callback reports it as a
			// StateChange.
			OnDeviceChanged?.Invoke(this, new AccessItDeviceChangeEventArgs((IAccessItDevice)sender, DeviceChangeType.StateChange));
		}

		private AccessItDeviceCollection()
		{

		}

		public ReadOnlyCollection<IAccessItDevice> GetDevices()
		{
			// Returns a copy, so later changes to the collection do not alter the returned list.
			return new ReadOnlyCollection<IAccessItDevice>(_LocalDevices.Values.ToList());
		}
	}
}
