/*
 * Exposes I-Series Bluetooth by pairing the service client's enable flag with a small availability
 * state machine. The constructor picks the starting state, then the client's enable events are
 * handed to the current state, which may call ChangeState. ChangeState swaps states, raises
 * IsAvailableChanged when availability flips and disposes the old state. Enabled, IsAvailable and
 * IsAvailableForDisconnect read the current state rather than the client.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Tobii.ISeries.Client.DataTypes;
using LanriNia.Communicator.DeviceAccess.ISeries.BluetoothAvailableState;
using LanriNia.Communicator.DeviceAccess.Util;
using LanriNia.Communicator.Utilities.DotNet;
using IServiceClient = Tobii.ISeries.Client.IServiceClient;

namespace LanriNia.Communicator.DeviceAccess.ISeries
{
	internal class ISeriesBlueTooth : IBlueTooth, IBluetoothAvailableContext
	{
		private readonly IServiceClient _serviceClient;
		private readonly ISeriesBluetoothPort _iSeriesBluetoothPort;

		private IAvailableState _availableState;

		public event EventHandler EnabledChanging;
		public event EventHandler EnabledChanged;
		public event Action<bool> IsAvailableChanged;

		internal ISeriesBlueTooth(IServiceClient serviceClient, ISeriesBluetoothPort iSeriesBluetoothPort)
		{
			_serviceClient = serviceClient;
			_iSeriesBluetoothPort = iSeriesBluetoothPort;

			// The state is chosen before subscribing; if the client is null or throws, the enabled
			// read yields false and the subscription failure is only logged, leaving the object in
			// DisabledState.
			InitializeAvailableState();

			try
			{
				_serviceClient.IsBluetoothEnabledChanging += ServiceClientEnabledChanging;
				_serviceClient.IsBluetoothEnabledChanged += ServiceClientEnabledChanged;
			}
			catch (Exception ex)
			{
				Logger.Instance.Error("Exception caught while creating the I-Series Bluetooth controller: " + ex.Message);
			}
		}

		public bool Enabled
		{
			get => _availableState.Enabled;
			// Only asks the client to change; the getter keeps returning the old value until the
			// client's events move the state machine.
			set
			{
				try
				{
					_serviceClient.IsBluetoothEnabled = value;
				}
				catch (Exception ex)
				{
					Logger.Instance.Error("Exception caught while setting IsBluetoothEnabled: " + ex.Message);
				}
			}
		}

		public bool IsAvailable => _availableState.IsAvailable;

        public bool IsAvailableForDisconnect => _availableState.IsAvailableForDisconnect;

        private bool InternalIsBluetoothEnabled
		{
			get
			{
				try
				{
					return _serviceClient.IsBluetoothEnabled;
				}
				catch (Exception ex)
				{
					Logger.Instance.Error("Exception caught while getting IsBluetoothEnabled: " + ex.Message);

					return false;
				}
			}
		}

		/// <summary>
		/// Example: EnabledButNotAvailableState (IsAvailable false) to EnabledAndAvailableState
		/// (true) fires IsAvailableChanged(true), while DisabledState to
		/// EnabledButNotAvailableState leaves IsAvailable false and fires nothing.
		/// </summary>
		public void ChangeState(IAvailableState availableState)
		{
			var oldAvailableState = _availableState;
			_availableState = availableState;

			var wasAvailable = oldAvailableState.IsAvailable;
			var isAvailable = availableState.IsAvailable;

			if (wasAvailable != isAvailable)
			{
				FireIsAvailableChanged(isAvailable);
			}

			// Disposing the old state stops its polling timer when it was an
			// EnabledButNotAvailableState.
			oldAvailableState?.Dispose();
		}

		public bool IsPortAvailable() => _iSeriesBluetoothPort.IsAvailable();

		public void Dispose()
		{
			if (_availableState != null)
			{
				_availableState.Dispose();

				_availableState = null;
			}
		}

		private void InitializeAvailableState()
		{
			if (!InternalIsBluetoothEnabled)
			{
				_availableState = new DisabledState(this);
				return;
			}

			if (_iSeriesBluetoothPort.IsAvailable())
			{
				_availableState = new EnabledAndAvailableState(this);
				return;
			}

			_availableState = new EnabledButNotAvailableState(this);
		}

		private void ServiceClientEnabledChanging(object sender, IsBluetoothEnabledChangingEventArgs e)
		{
			Logger.Instance.Info("Bluetooth enabled changing event.");

			// The state reacts before EnabledChanging subscribers are notified, so they already
			// read the updated flags.
			_availableState.OnEnabledChanging();

			InvokeHelper.InvokeIfRequired(() => EventHelper.Fire(EnabledChanging, this, EventArgs.Empty));
		}

		private void ServiceClientEnabledChanged(object sender, IsBluetoothEnabledChangedEventArgs e)
		{
			Logger.Instance.Info("Bluetooth enabled changed event. New value: " + e.NewValue);

			_availableState.OnEnabledChanged(e.NewValue);

			InvokeHelper.InvokeIfRequired(() => EventHelper.Fire(EnabledChanged, this, EventArgs.Empty));
		}

		private void FireIsAvailableChanged(bool isAvailable)
		{
			Logger.Instance.Info("IsAvailableChanged event fired. isAvailable = " + isAvailable);

			if (IsAvailableChanged != null)
			{
				InvokeHelper.InvokeIfRequired(() => IsAvailableChanged(isAvailable));
			}
		}
	}
}
