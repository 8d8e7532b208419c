/*
 * Relays the temperature controller's CriticalTemperaturWarning event to every registered observer
 * as an OnCriticalTemperatureReached call.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.DeviceAccess.Interop
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	internal class TemperatureHandler : ITemperatureHandler
	{
        private readonly List<ITemperatureObserver> _temperatureObserver = new List<ITemperatureObserver>();

		internal TemperatureHandler(ITemperatureInformationController tempController)
		{
            if (tempController != null)
            {
                tempController.CriticalTemperaturWarning += OnCriticalTemperatureWarning;
            }
		}

		/// <summary>
		/// Null is ignored and duplicates are kept, so an observer added twice is told twice;
		/// UnregisterObserver removes one copy per call.
		/// </summary>
		public void RegisterObserver(ITemperatureObserver observer)
		{
			if (observer == null) return;
			_temperatureObserver.Add(observer);
		}

		public void UnregisterObserver(ITemperatureObserver observer)
		{
			if (observer == null) return;
			_temperatureObserver.Remove(observer);
		}

		private void OnCriticalTemperatureWarning(object sender, EventArgs e)
		{
			// Observers run in registration order; changing the list from within a callback makes
			// the enumeration throw.
			foreach (var observer in _temperatureObserver)
			{
				observer.OnCriticalTemperatureReached();
			}
		}
	}
}
