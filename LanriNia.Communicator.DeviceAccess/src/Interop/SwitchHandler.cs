/*
 * COM-visible switch hub: it listens to the switch controller's SwitchTriggered event and calls
 * OnSwitchPressed with the switch id and a down flag on each registered observer.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Tobii.ISeries.Client.DataTypes;

namespace LanriNia.Communicator.DeviceAccess.Interop
{
	[ComVisible(true)]
	[Guid("B153907E-CE5A-4DA4-A6B1-7BA85C4B3696")]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	public class SwitchHandler : ISwitchHandler
	{
		private readonly List<ISwitchObserver> _switchObservers = new List<ISwitchObserver>();

		internal SwitchHandler(ISwitchController switchController)
		{
			if (switchController != null)
			{
				switchController.SwitchTriggered += OnSwitchTriggered;
			}
		}

		/// <summary>
		/// Null is ignored; the same observer can be added twice and is then notified twice per
		/// event.
		/// </summary>
		public void RegisterObserver(ISwitchObserver observer)
		{
			if (observer == null) return;
			_switchObservers.Add(observer);
		}

		public void UnregisterObserver(ISwitchObserver observer)
		{
			_switchObservers.Remove(observer);
		}

		private void OnSwitchTriggered(object sender, SwitchTriggeredEventArgs switchTriggeredEventArgs)
		{
			// Any event type other than Down is reported as a release.
			var down = switchTriggeredEventArgs.EventType == SwitchTriggeredEventType.Down;
			NotifyObservers(switchTriggeredEventArgs.Id, down);
		}

		private void NotifyObservers(int switchNumber, bool down)
		{
			// Observers run in registration order; changing the list from inside a callback makes
			// the enumeration throw.
			foreach (var observer in _switchObservers)
			{
				observer.OnSwitchPressed(switchNumber, down);
			}
		}
	}
}
