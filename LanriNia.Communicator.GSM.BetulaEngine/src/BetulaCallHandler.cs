/*
 * Drives call actions and mirrors call status into the application's shared DialerInfo. Initialize
 * subscribes to the provider's call-status event and asks the provider for a status update. Each
 * status change then sets the phone number, state, direction and start time on DialerInfo,
 * publishes a copy of it and the derived device state, and switches echo cancellation. PlaceCall,
 * AnswerCall and HangUp switch echo cancellation before calling the provider. Uninitalize clears
 * and publishes the call data before it detaches.
 */
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.GSM.BetulaEngine.GsmProvider;
using LanriNia.Communicator.GSM.BetulaEngine.Utilities;
using LanriNia.Communicator.GSMContracts;
using System;

namespace LanriNia.Communicator.GSM.BetulaEngine
{
	internal class BetulaCallHandler
	{
		#region Private Fields

		private readonly BetulaApplication _betulaApplication;
		private readonly IGsmProvider _gsmProvider;

		#endregion

		#region Constructors

		public BetulaCallHandler( BetulaApplication application, IGsmProvider gsmProvider )
		{
			_betulaApplication = application;
			_gsmProvider = gsmProvider;
		}

		#endregion

		#region Public Methods

		public void AnswerCall( )
		{
			// Cancellation is requested before the provider answers, but it turns on only when the
			// application's UseEchoCancelation is true.
			SetEchoCancelationStatus( true );
			_gsmProvider.AnswerCall();
			LogItem( "AnswerCall", "AnswerCall" );

		}

		public void HangUp( )
		{
			// An inbound call whose state is still Initializing is rejected through the provider
			// rather than hung up. In that branch echo cancellation is left unchanged.
			if( _betulaApplication.DialerInfo.State == DialState.Initializing && _betulaApplication.DialerInfo.Direction == DialDirection.InBound )
			{
				_gsmProvider.RejectIncomingCall();
				LogItem( "HangUp", "RejectIncomingCall" );
			}
			else
			{
				SetEchoCancelationStatus( false );
				_gsmProvider.HangUpCall();
				LogItem( "HangUp", "HangUpCall" );
			}
		}

		public void Initialize( )
		{
			_gsmProvider.CallStatusChanged += OnCallStatusChanged;

			// The subscription is made before CallStatusChangedHandler is called, so a status
			// event raised during that call reaches OnCallStatusChanged.
			_betulaApplication.DialerInfo.SetDirection( DialDirection.Unknown );
			_gsmProvider.CallStatusChangedHandler();
			LogItem( "Initialize", string.Empty );
		}

		public void PlaceCall( string phoneNumber )
		{
			SetEchoCancelationStatus( true );
			_gsmProvider.PlaceCall( phoneNumber );
			LogItem( "PlaceCall", "Place Call to: " + phoneNumber );

		}

		public void Uninitalize( )
		{
			// This runs while the handler is still subscribed. It sets the NoActiveCall direction,
			// which also makes UpdateCallDurationState reset StartedAt.
			StopPhoneCallUpdate();
			_gsmProvider.CallStatusChanged -= OnCallStatusChanged;
			SetEchoCancelationStatus( false );
			LogItem( "UnInitialize", string.Empty );
		}

		/// <summary>
		/// True maps to Available and false maps to Unavailable.
		/// </summary>
		public void UpdateHfpStatus( bool callingAvailable )
		{
			_betulaApplication.DialerInfo.SetState( callingAvailable == true ? DialState.Available : DialState.Unavailable );

			LogItem( "UpdateHfpStatus", "HfpState: " + _betulaApplication.DialerInfo.State );
		}

		#endregion

		#region Private Methods

		private void OnCallStatusChangeUpdateEchoCancelation( CallStatusEventArgs callStatusInfo )
		{
			// Available turns cancellation off and Initializing turns it on. Any other state, such
			// as InProgress, leaves it as it is.
			if( callStatusInfo.CallDialState == DialState.Available )
			{
				SetEchoCancelationStatus( false );
			}
			else if( callStatusInfo.CallDialState == DialState.Initializing )
			{
				SetEchoCancelationStatus( true );
			}
		}

		private void OnCallStatusChanged( object sender, CallStatusEventArgs callStatusInfo )
		{
			OnCallStatusChangeUpdateEchoCancelation( callStatusInfo );

			// A null number is stored as an empty string, so this path never passes null to
			// DialerInfo.
			if( callStatusInfo.PhoneNumber == null )
				_betulaApplication.DialerInfo.SetPhoneNumber( string.Empty );
			else
				_betulaApplication.DialerInfo.SetPhoneNumber( callStatusInfo.PhoneNumber );

			_betulaApplication.DialerInfo.SetState( callStatusInfo.CallDialState );
			// While the call is InProgress, the direction set by earlier events is kept. Any other
			// state overwrites it with the event's direction.
			if( callStatusInfo.CallDialState != DialState.InProgress )
			{
				_betulaApplication.DialerInfo.SetDirection( callStatusInfo.CallDirection );
			}
			// This runs after state and direction are set, because it reads both. The first
			// InProgress stamps StartedAt, and NoActiveCall clears it.
			UpdateCallDurationState();

			// Listeners receive a separate DialerInfo object, built from the shared one, rather
			// than the shared instance itself.
			var dialerInfo = new DialerInfo( _betulaApplication.DialerInfo );
			_betulaApplication.UpdateDialerInfoChanged( dialerInfo );
			_betulaApplication.UpdateDeviceState( _betulaApplication.DialerInfo.ToDeviceStateType(), DeviceConnectedTransition.NoTransition, true );
			var message = String.Format( "State DialState: {0} Direction: {1}", _betulaApplication.DialerInfo.State, _betulaApplication.DialerInfo.Direction );
			LogItem( "OnCallStatusChanged", message );
		}

		private void SetEchoCancelationStatus( bool cancelationOn )
		{
			// Example: with UseEchoCancelation false and cancelationOn true, the else branch runs
			// and cancellation is switched off.
			if( _betulaApplication.UseEchoCancelation == true && cancelationOn != false )
			{
				// The controller is written and logged only when its value differs, so repeated
				// requests for the same value do nothing.
				if( Device.Instance.EchoCancellationController.Enabled != true )
				{
					LogItem( "SetEchoCancelationStatus", "ON" );
					Device.Instance.EchoCancellationController.Enabled = true;
				}
			}
			else
			{
				if( Device.Instance.EchoCancellationController.Enabled != false )
				{
					LogItem( "SetEchoCancelationStatus", "OFF" );
					Device.Instance.EchoCancellationController.Enabled = false;
				}
			}
		}

		private void StopPhoneCallUpdate( )
		{
			_betulaApplication.DialerInfo.SetPhoneNumber( string.Empty );
			_betulaApplication.DialerInfo.SetDirection( DialDirection.NoActiveCall );
			UpdateCallDurationState();
			var dialerInfo = new DialerInfo( _betulaApplication.DialerInfo );
			_betulaApplication.UpdateDialerInfoChanged( dialerInfo );

			_betulaApplication.UpdateDeviceState( _betulaApplication.DialerInfo.ToDeviceStateType(), DeviceConnectedTransition.NoTransition, true );
		}

		/// <summary>
		/// The start time is set once, on the first InProgress seen with no start time. It is reset
		/// whenever the direction is NoActiveCall, and that reset runs after the set.
		/// </summary>
		private void UpdateCallDurationState( )
		{
			if( _betulaApplication.DialerInfo.State == DialState.InProgress
				&& _betulaApplication.DialerInfo.StartedAt == DateTime.MinValue )
			{
				_betulaApplication.DialerInfo.StartedAt = DateTime.Now;
			}
			if( _betulaApplication.DialerInfo.Direction == DialDirection.NoActiveCall )
			{
				_betulaApplication.DialerInfo.StartedAt = DateTime.MinValue;
			}
		}

		private void LogItem( string methodName, string message )
		{
			// The class name is prefixed so that entries read, for example,
			// "BetulaCallHandler.HangUp" with message "RejectIncomingCall".
			_betulaApplication.UpdateLogHandler( "BetulaCallHandler." + methodName, message );
		}

		#endregion
	}
}
