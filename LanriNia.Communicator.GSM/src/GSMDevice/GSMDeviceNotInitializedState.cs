/*
 * Brings a GSM device that has been found, but not set up, to a working state by sending a fixed
 * sequence of AT commands to its terminal. Initialize registers a tick on the shared multi-timer
 * after 1 ms. The tick runs DoInitialize, and if that returns false or throws, the tick registers
 * itself again for 20 seconds later. This repeats until an attempt succeeds or Cleanup sets the
 * disposed flag. A successful attempt hands the context to the idle state. A non-OK reply to a
 * plain AT, or a SIM asking for a PIN, hands it to another state.
 */
using System;
using LanriNia.Communicator.GSM.ATLib;
using LanriNia.Communicator.GSMContracts.Utils;
using Microsoft.Win32;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.GSM.Properties;

namespace LanriNia.Communicator.GSM.GSMDevice
{
	internal class GSMDeviceNotInitializedState : GSMDeviceState
	{
        /// <summary>
        /// Delay in milliseconds before the first attempt, so it runs almost at once but not inside
        /// the Initialize call.
        /// </summary>
        private const int PrimaryInterval = 1;
		/// <summary>
		/// Delay between retries: 20000 ms is 20 seconds.
		/// </summary>
		private const int SecondaryInterval = 20000;

		/// <summary>
		/// Handle of the pending timer registration; -1 until Initialize registers one.
		/// </summary>
		private int _timerID = -1;
		/// <summary>
		/// Set by Cleanup and checked before each re-registration, so a cleaned-up state stops
		/// scheduling new attempts.
		/// </summary>
		private bool _disposed;
				
        internal GSMDeviceNotInitializedState (IGSMDeviceContext context) : base(context) 
        {
        }

        ~GSMDeviceNotInitializedState ()
        {
        }
        
		/// <summary>
		/// Removes the pending tick first; a tick already running sees the flag and does not
		/// register another.
		/// </summary>
		protected override void Cleanup()
		{
			TimerFactory.Instance.MultiTimer.Unregister(_timerID);

			_disposed = true;
		}
		#region Private Timer Methods

		private void _doInitialize_Tick()
		{
			// Each registration serves as a single shot, and a new one is made only on failure.
			TimerFactory.Instance.MultiTimer.Unregister(_timerID);

			try
			{
				// False covers both a failed command sequence and the cases where DoInitialize has
				// already switched the context to another state.
				if (!DoInitialize())
				{
					if (!_disposed)
						_timerID = TimerFactory.Instance.MultiTimer.Register(new OnTickHandler(_doInitialize_Tick), System.TimeSpan.FromMilliseconds(SecondaryInterval));
				}
			}
			catch (Exception )
			{
				if (!_disposed)
					_timerID = TimerFactory.Instance.MultiTimer.Register(new OnTickHandler(_doInitialize_Tick), System.TimeSpan.FromMilliseconds(SecondaryInterval));
			}
		}
		#endregion

		#region Internal Overrides
		/// <summary>
		/// Reported while the device is known but the AT setup has not completed.
		/// </summary>
		internal override GSMDeviceStateType StateType
        {
            get
            {
                return GSMDeviceStateType.FoundButUninitialized;
            }
        }

        /// <summary>
        /// The device is never treated as connected or idle until DoInitialize moves the context
        /// on.
        /// </summary>
        internal override bool Connected
        {
            get
            {
                return false;
            }
        }

        internal override bool Idle
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Only schedules the first attempt; the AT exchange itself happens in the timer tick.
        /// </summary>
        internal override void Initialize()
        {
			 _timerID = TimerFactory.Instance.MultiTimer.Register(new OnTickHandler(_doInitialize_Tick), TimeSpan.FromMilliseconds(PrimaryInterval));
		}

        #endregion

        /// <summary>
        /// Returns true only after every step has run and the context has been moved to the idle
        /// state. Any exception inside is caught and turned into false.
        /// </summary>
        private bool DoInitialize()
        {
            try
            {
                // Every attempt starts with no event headers. The headers are added back below as
                // each kind of unsolicited report is enabled, so retries do not accumulate
                // duplicates.
                Context.Terminal.EventHeaders.Clear();

			    ATOKCommand ok = new ATOKCommand ();
			    ATOKCommand.Output okResponse = ok.Execute(Context.Terminal);
			    // A non-OK reply to a bare AT means the link itself is not working, so the attempt
			    // ends in the communication-not-established state.
			    if (okResponse.Result != ATCommandOutputResult.OK)
			    {
				    Context.ChangeGSMDeviceState(this, new GSMDeviceCommunicationNotEstablishedState (Context, true));
				    return false;
			    }
			    #region C Series Check
						
			    // Errors while reading the registry or sending the C-Series command are only
			    // reported; initialization carries on.
			    try
			    {

				    RegistryKey rk = Registry.LocalMachine;
				    rk = rk.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\OEMInformation\\");
				    if (rk != null)
				    {
					    // A missing value defaults to an empty string, which does not match, so
					    // the extra command is skipped.
					    object objValue = rk.GetValue("ProductType","");
					    if (objValue.ToString().Equals("C-Series"))
					    {
						    InitializeCSeriesCommand initializeCSeriesCommand = new InitializeCSeriesCommand ();
						    initializeCSeriesCommand.Execute(Context.Terminal);
					    }
				    }
			    }
			    catch (Exception ex)
			    {
				    ExceptionHandler.ShowException(ex);
			    }

			    #endregion


			    SetMobileEquipmentErrorReportingCommand setMobileEquipmentErrorReportingCommand = new SetMobileEquipmentErrorReportingCommand ();
			    // Asks the device to report equipment errors as numeric codes.
			    setMobileEquipmentErrorReportingCommand.ErrorLevel = CMEErrorLevel.EnableNumericCMEEErrors;

			    setMobileEquipmentErrorReportingCommand.Execute(Context.Terminal);

			    //Make sure that we are operating in full functionality mode

			    PhoneFunctionalityGetCommand phoneFunctionalityGetCommand = new PhoneFunctionalityGetCommand ();
			    ATCommand<PhoneFunctionalityGetResponse>.Output phoneFunctionalityGetOutput = phoneFunctionalityGetCommand.Execute(Context.Terminal);

			    // The set command is sent only when the device reports something other than full
			    // functionality.
			    if (phoneFunctionalityGetOutput.Response.Functionality != PhoneFunctionality.FullFunctionality)
			    {
                    PhoneFunctionalitySetCommand phoneFunctionalitySetCommand = new PhoneFunctionalitySetCommand ();
                    phoneFunctionalitySetCommand.Functionality = PhoneFunctionality.FullFunctionality;

                    phoneFunctionalitySetCommand.Execute(Context.Terminal);
			    }
			
			    // A two-second pause, applied only to devices whose info asks for delayed
			    // initialization.
			    if (Context.GSMDeviceInfo.DelayInitialization)
				    FormTimerThreading.Delay(TimeSpan.FromMilliseconds(2000));

			    //Turn off the echo

			    SetEchoCommand setEchoCommand = ATCommandFactory.Instance.GenerateSetEchoCommand(Context.GSMDeviceInfo);
			    setEchoCommand.EnableEcho = false;
		
			    setEchoCommand.Execute(Context.Terminal);

			    //Check if the sim has a pin that needs to be removed   
			    CurrentPinStatusCommand currentPinStatusCommand = new CurrentPinStatusCommand ();
			    ATCommand<CurrentPinStatusResponse>.Output currentPinStatusOutput = currentPinStatusCommand.Execute(Context.Terminal);

                // The PIN path is taken only when the query returned OK and the status is exactly
                // "SIM PIN". Any other status, or a failed query, lets initialization continue.
                if (currentPinStatusOutput.Result == ATCommandOutputResult.OK && currentPinStatusOutput.Response.Status != "READY" && currentPinStatusOutput.Response.Status == "SIM PIN")
			    {
				    Context.RaiseUserNotificationEvent(Resources.RequiresPinCodeNotification, Resources.RequiresPinCodeNotifiactionDetails);
				    // The user is notified first, then the device is stopped with a reason stating
				    // that PIN control is enabled.
				    Context.ChangeGSMDeviceState(this, new GSMDeviceStoppedState(Context, StoppedReason.PinCodeControlEnabled));
				    return false;
			    }

			    //setting to PDU mode - this is required for retreiving a list of messages
			    SetMessageFormatCommand setMessageFormatCommand = new SetMessageFormatCommand();
                setMessageFormatCommand.MessageFormat = MessageFormat.PduMode;
			    setMessageFormatCommand.Execute(Context.Terminal);

			    //Initialize receive buffer
			    Context.GSMDeviceMemories.Initialize(Context.Terminal);

			    //setting to PDU mode - this is required for retreiving a list of messages
			    setMessageFormatCommand = new SetMessageFormatCommand();
                setMessageFormatCommand.MessageFormat = MessageFormat.PduMode;
			    setMessageFormatCommand.Execute(Context.Terminal);

			    //Check which new message indication modes are supported. If the current mode
			    //is not the preferred one, set the first supported mode out of modes 3, 2 and 1
			
			    GetSupportedNewMessageIndicationsCommand getSupportedNewMessageIndicationsCommand = new GetSupportedNewMessageIndicationsCommand ();
			    ATCommand<GetSupportedNewMessageIndicationsResponse>.Output getSupportedNewMessageIndicationsOutput = getSupportedNewMessageIndicationsCommand.Execute(Context.Terminal);

			    GetCurrentNewMessageIndicationsCommand getCurrentNewMessageIndicationsCommand = new GetCurrentNewMessageIndicationsCommand ();
			    ATCommand<GetCurrentNewMessageIndicationsResponse>.Output getCurrentNewMessageIndicationsOutput = getCurrentNewMessageIndicationsCommand.Execute(Context.Terminal);

			    // Modes are tried from 3 down to 1, and the loop stops at the first one that reads
			    // back as set. For example, if 2 and 1 are supported, mode 3 is skipped and 2 is
			    // set. If the device then reports 2, the loop ends; otherwise mode 1 is tried. If
			    // no mode is supported, nothing is sent.
			    if (getCurrentNewMessageIndicationsOutput.Response.Mode != NewMessageIndicationsMode.ForwardResultCodesToTE)
			    {
				    for (int i = 3; i > 0; i--)
				    {
					    NewMessageIndicationsMode mode = (NewMessageIndicationsMode)i;

					    if (getSupportedNewMessageIndicationsOutput.Response.Supports(mode))
					    {
						    SetNewMessageIndicationsCommand setNewMessageIndicationsCommand = new SetNewMessageIndicationsCommand ();
						    setNewMessageIndicationsCommand.Mode = (NewMessageIndicationsMode)i;
						    setNewMessageIndicationsCommand.MT = NewMessageIndicationMT.IndicateMemoryLocation;

						    setNewMessageIndicationsCommand.Execute(Context.Terminal);


						    getCurrentNewMessageIndicationsOutput = getCurrentNewMessageIndicationsCommand.Execute(Context.Terminal);
						    if (getCurrentNewMessageIndicationsOutput.Response.Mode == mode)
							    break;
					    }
				    }
			    }
                // Added whatever the outcome of the mode selection above.
                Context.Terminal.EventHeaders.Add("+CMTI"); // SMS

                SetCallingLineIdentificationPresentationCommand setCallingLineIdentificationPresenetationCommand = new SetCallingLineIdentificationPresentationCommand();
                setCallingLineIdentificationPresenetationCommand.Status = CallingLineIdentificationPresentationStatus.Enable;
                setCallingLineIdentificationPresenetationCommand.Execute(Context.Terminal);

			    // Probes for support: only the command's own ExecuteException marks it
			    // unsupported. Any other exception reaches the outer catch and fails the whole
			    // attempt.
			    ListCurrentCallsCommand listCurrentCallsCommand = new ListCurrentCallsCommand ();
                try
                {
                    listCurrentCallsCommand.Execute(Context.Terminal);

                    Context.GSMDeviceInfo.SupportsListCurrentCalls = true;
                }
                catch (ATCommand<ListCurrentCallsResponse>.ExecuteException)
                {
                    Context.GSMDeviceInfo.SupportsListCurrentCalls = false;
                }

			    GetSignalQualityCommand getSignalQualityCommand = new GetSignalQualityCommand ();
			    ATCommand<GetSignalQualityResponse>.Output getSignalQualityOutput = getSignalQualityCommand.Execute(Context.Terminal);

			    //Set the signal quality
			    if (getSignalQualityOutput.Result == ATCommandOutputResult.OK)
			    {
				    Context.SignalQuality = getSignalQualityOutput.Response.SignalQuality;
			    }

			    //add CSQ event header
			    Context.Terminal.EventHeaders.Add("+CSQ"); // Signal Quality
			
    		    // With dialing, extended ring result codes and caller line identification are
    		    // turned on, and ring, hangup and caller-ID headers are registered. Without it,
    		    // both are turned off and no call headers are added.
    		    if (Context.UseDialing)
		        {
                    SetCellularResultCodesCommand setCellularResultCodesCommand = new SetCellularResultCodesCommand();
                    setCellularResultCodesCommand.CellularResultCode = CellularResultCode.ExtendedFormatEnabled;
                    setCellularResultCodesCommand.Execute(Context.Terminal);

                    setCallingLineIdentificationPresenetationCommand = new SetCallingLineIdentificationPresentationCommand();
                    setCallingLineIdentificationPresenetationCommand.Status = CallingLineIdentificationPresentationStatus.Enable;
                    setCallingLineIdentificationPresenetationCommand.Execute(Context.Terminal);

                    listCurrentCallsCommand = new ListCurrentCallsCommand();
                    // Repeated only when the probe above found the command supported.
                    if (Context.GSMDeviceInfo.SupportsListCurrentCalls)
                        listCurrentCallsCommand.Execute(Context.Terminal);

		            Context.Terminal.EventHeaders.Add("+CRING: ");  // Ring Indication
		            Context.Terminal.EventHeaders.Add("RING");      // Ring Indication
                    Context.Terminal.EventHeaders.Add("NO CARRIER");// Line Hangup Indication
                    Context.Terminal.EventHeaders.Add("+CLIP: "); // Line ID
                
		        }
                else
                {
                    SetCellularResultCodesCommand setCellularResultCodesCommand = new SetCellularResultCodesCommand();
                    setCellularResultCodesCommand.CellularResultCode = CellularResultCode.ExtendedFormatDisabled;
                    setCellularResultCodesCommand.Execute(Context.Terminal);

                    setCallingLineIdentificationPresenetationCommand = new SetCallingLineIdentificationPresentationCommand();
                    setCallingLineIdentificationPresenetationCommand.Status = CallingLineIdentificationPresentationStatus.Disable;
                    setCallingLineIdentificationPresenetationCommand.Execute(Context.Terminal);
                }
			

			    // The state change happens only after every step above has completed without an
			    // exception.
			    Context.ChangeGSMDeviceState(this, new GSMDeviceIdleState(Context));

                return true;
            }
            catch
            {
                return false;
            }
        }


		#region IObject Members

		/// <summary>
		/// Display name for this state.
		/// </summary>
		public override string ToString()
		{
			return "Not Initialized";
		}



		#endregion


	}
}
