/*
 * Moves a GSM device from an open port to a modem that answers commands. A timer tick probes the
 * link, reads the device identity, turns echo off and hands over to the not-initialized state. A
 * failed or throwing attempt re-arms the shared multi-timer for another try 20 seconds later. A
 * closed port sends the device back to the port-not-opened state. The tick, the restart call and
 * Cleanup share only the timer ID field, and each unregisters it before registering anything new.
 */
using System;
using LanriNia.Communicator.GSM.ATLib;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMContracts.Utils;

namespace LanriNia.Communicator.GSM.GSMDevice
{
	internal class GSMDeviceCommunicationNotEstablishedState : GSMDeviceState
	{
		#region Constants
		/// <summary>
		/// The first attempt is scheduled 1 ms after starting; failed attempts wait
		/// SecondaryInterval, 20 000 ms, that is 20 seconds.
		/// </summary>
		private const int PrimaryInterval = 1;
		private const int SecondaryInterval = 20 * 1000;
		#endregion

		#region Constructor/Destructor
		internal GSMDeviceCommunicationNotEstablishedState(IGSMDeviceContext context, bool establishCommunication)
			:base(context)
		{
			// Passing false builds the state without starting a probe, so EstablishCommunication
			// must be called later to begin.
			if(establishCommunication)
					EstablishCommunication();
		}

		~GSMDeviceCommunicationNotEstablishedState()
		{}

		protected override void Cleanup()
		{
			TimerFactory.Instance.MultiTimer.Unregister(_timerID);
		}
		#endregion

		#region Private Methods

		private void _doEstablishCommunications_OnTick()
		{
				try
				{
                    // The tick first unregisters its own entry and registers a new one only when
                    // the attempt returns false, so success or a missing context ends the polling.
                    TimerFactory.Instance.MultiTimer.Unregister(_timerID);
					if(Context == null)
						return;
					if(DoEstablishCommunication() == false)
						_timerID =TimerFactory.Instance.MultiTimer.Register(new OnTickHandler(this._doEstablishCommunications_OnTick), TimeSpan.FromMilliseconds(SecondaryInterval));
				}
				catch
				{

				}
		}
		#endregion

		#region Properties

		internal override GSMDeviceStateType StateType
		{
			get { return GSMDeviceStateType.PortOpened; }
		}

		internal override bool Connected
		{
			get { return false; }
		}
		internal override bool Idle
		{
			get { return false; }
		}
		#endregion

		#region Public Methods

		private int _timerID =-1;
		internal override sealed void EstablishCommunication()
		{
			TimerFactory.Instance.MultiTimer.Unregister(_timerID);
			this._timerID = TimerFactory.Instance.MultiTimer.Register(new OnTickHandler(this._doEstablishCommunications_OnTick), TimeSpan.FromMilliseconds(PrimaryInterval));
		}
		#endregion

		private bool DoEstablishCommunication()
		{
			try
			{
				// A closed port cannot be probed, so the device falls back to the port-not-opened
				// state for the configured COM port.
				if (!Context.Terminal.PortOpen)
				{
					Context.ChangeGSMDeviceState(this, new GSMDevicePortNotOpenedState(Context, Context.GSMDeviceInfo.ComPort));
					return false;
				}
				if(!Context.Terminal.EstablishCommunication())
				{
					return false;
				}

				// A plain AT must answer OK before anything else is asked. Leftover input is then
				// cleared so the identity replies are not mixed with it.
				ATOKCommand okCommnand = new ATOKCommand();
				ATOKCommand.Output output = okCommnand.Execute(Context.Terminal);
				if(output.Result != ATCommandOutputResult.OK)
				{
					return false;
				}
				Context.Terminal.ClearInput();

				RequestManufacturerIdentifictaionCommand manufacturerCommand = ATCommandFactory.Instance.GenerateRequestManufacturerIdentificationCommand();
				RequestModelIdentificationCommand modelCommand = ATCommandFactory.Instance.GenerateRequestModelIdentificationCommand();
				RequestProductSerialNumberIdentificationCommand serialNumberCommand = ATCommandFactory.Instance.GenerateRequestProductSerialNumberIdentificationCommand();
				RequestRevisionIdentificationCommand revisionCommand = ATCommandFactory.Instance.GenerateRequestRevisionIdentificationCommand();

				ATCommand<RequestManufacturerIdentificationResponse>.Output manufacturerOutput = manufacturerCommand.Execute(Context.Terminal);
				ATCommand<RequestModelIdentificationResponse>.Output modelOutput = modelCommand.Execute(Context.Terminal);
				ATCommand<RequestProductSerialNumberIdentificationResponse>.Output serialNumberOutput = serialNumberCommand.Execute(Context.Terminal);
				ATCommand<RequestRevisionIdentificationResponse>.Output revisionOutput = revisionCommand.Execute(Context.Terminal);

				// Each identity field is overwritten only when its own query succeeded, so one
				// failing query keeps the earlier value and does not stop the others.
				if(manufacturerOutput.Result == ATCommandOutputResult.OK)
				{
					Context.GSMDeviceInfo.Manufacturer = manufacturerOutput.Response.Manufacturer;
				}
				if(modelOutput.Result == ATCommandOutputResult.OK)
				{
					Context.GSMDeviceInfo.Model = modelOutput.Response.Model;
				}
				if (serialNumberOutput.Result == ATCommandOutputResult.OK)
				{
					Context.GSMDeviceInfo.SerialNumber = serialNumberOutput.Response.SerialNumber;
				}
				if (revisionOutput.Result == ATCommandOutputResult.OK)
				{
					Context.GSMDeviceInfo.Revision = revisionOutput.Response.Revision;
				}
				
				PhoneFunctionalitySupportedValuesCommand phoneFunctionalityCommand = new PhoneFunctionalitySupportedValuesCommand();
				phoneFunctionalityCommand.Execute(Context.Terminal);
				// Echo is turned off with the first command form, and the second form is tried if
				// the modem rejects it. ATECommandID records which form worked and stays unchanged
				// when neither does.
				SetEchoCommand setStopEcho = new SetEchoCommand();
				setStopEcho.EnableEcho = false;
				SetEchoCommand.Output stopEchoCommandOutput = setStopEcho.Execute(Context.Terminal);
				if (stopEchoCommandOutput.Result == ATCommandOutputResult.OK)
				{
					Context.GSMDeviceInfo.ATECommandID = "ATE0";
				}
				else
				{
					SetEchoCommand2 setStopEcho2 = new SetEchoCommand2();
					setStopEcho2.EnableEcho = false;
					SetEchoCommand2.Output stopEchoCommandOutput2 = setStopEcho2.Execute(Context.Terminal);
					if (stopEchoCommandOutput2.Result == ATCommandOutputResult.OK)
					{
						Context.GSMDeviceInfo.ATECommandID = "ATE=0";
					}
				}
				// The context is kept in a local because the switch replaces this state.
				// Initialize is then called on the state the context now holds, which is the new
				// not-initialized one.
				IGSMDeviceContext context = Context;
				Context.ChangeGSMDeviceState(this, new GSMDeviceNotInitializedState(Context));
				context.GSMDeviceState.Initialize();
				
				return true;


			}
			catch
			{ 
				return false;
			}
		}
		#region ToString
		public override string ToString()
		{
			return "Communication Not Established";
		}
		#endregion //To STring
	}
}
