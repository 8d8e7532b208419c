/*
 * Application state of type Configure that creates a DeviceProber when it is constructed and
 * exposes it to callers. Activating it drops the prober and replaces the context's current state
 * with a new ApplicationActiveState. Dispose and the finalizer both release the prober reference.
 */
using System;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSM.Configure;

namespace LanriNia.Communicator.GSM
{
	/// <summary>
	/// Represents the GSMApplication while it is trying to find the configuration
	/// that will allow it to communicate with the cell phone.
	/// </summary>
	internal class ApplicationConfigureState : GSMApplicationState
	{
		DeviceProber _deviceProber;

		#region Constructors

		public ApplicationConfigureState(GSMApplication context)
			: base(context)
		{
			_deviceProber = new DeviceProber();
		}

		~ApplicationConfigureState()
		{
			CleanUp();
		}

		#endregion

		#region Private Members

		private void CleanUp()
		{
			if (_deviceProber != null)
				_deviceProber = null;
		}

		#endregion

		#region Base GSMApplicationState Overrides

		public override void Dispose()
		{
			CleanUp();
			GC.SuppressFinalize(this);
		}

		public override DeviceProber DeviceProber
		{
			get { return _deviceProber; }
		}

		internal override GSMApplicationStateType GSMApplicationStateType
		{
			get { return GSMApplicationStateType.Configure; }
		}

		public override void Activate()
		{
			// The prober is released before the switch, so this instance's DeviceProber returns
			// null afterwards.
			_deviceProber = null;
			Context.GSMApplicationState = new ApplicationActiveState(Context);
		}

		public override void Deactivate()
		{
		}

		#endregion
	}
}
