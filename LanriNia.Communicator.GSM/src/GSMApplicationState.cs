/*
 * Base for the application's states. It holds the GSMApplication context and supplies defaults
 * that each concrete state overrides for the operations it allows. By default, actions throw
 * InvalidStateException, the device and prober are null, DialerInfo is a new empty instance, and
 * the call-enabled setting is ignored.
 */
using System;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSM.Configure;

namespace LanriNia.Communicator.GSM
{
	abstract class GSMApplicationState
		: IDisposable
	{
		/// <summary>
		/// Set once at construction; subclasses reach it through Context, for example to raise
		/// events or replace the current state.
		/// </summary>
		readonly GSMApplication _context;

		public abstract void Dispose();

		internal abstract GSMApplicationStateType GSMApplicationStateType { get; }
		public abstract void Activate();
		public abstract void Deactivate();

		protected GSMApplicationState(GSMApplication context)
		{
			this._context = context;
		}

		public virtual IGSMDevice GSMDevice { get { return null; } }

		public virtual DeviceProber DeviceProber { get { return null; } }

		protected GSMApplication Context { get { return _context; } }

		public virtual int StartSynchronizeInbox()
		{
			throw new InvalidStateException();
		}

		public virtual void SynchronizeDeletedItems()
		{
			throw new InvalidStateException();
		}

		public virtual void Connect(int port, bool enableTelephony)
		{
			throw new InvalidStateException();
		}

		internal virtual void SendOutbox()
		{
			throw new InvalidStateException();
		}

		internal virtual void AnswerCall() { throw new InvalidStateException(); }
		internal virtual void Dial(string phoneNumber) { throw new InvalidStateException(); }

		internal virtual DialerInfo DialerInfo
		{
			get { return new DialerInfo(); }
		}

		internal virtual void HangUp() { throw new InvalidStateException(); }
		internal virtual void CallEnabledSettingChanged(bool callEnabled) { }
	}
}
