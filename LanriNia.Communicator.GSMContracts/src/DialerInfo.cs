/*
 * Holds the state, direction, phone number and start time of one call, and raises the
 * parameterless Changed callback after each change made through StartedAt or a Set method;
 * ToDeviceStateType folds state and direction into a single device state.
 */
using System;

namespace LanriNia.Communicator.GSMContracts
{
    public class DialerInfo
    {
        public delegate void ChangedHandler();

        private DialState _dialState;
        private DialDirection _direction;
        private string _phoneNumber = "";
        /// <summary>
        /// Stays MinValue until StartedAt is assigned.
        /// </summary>
        private DateTime _startedAt = DateTime.MinValue;
        /// <summary>
        /// Public delegate field rather than an event, so any holder can assign, combine or clear
        /// it; handlers get no arguments and must read the properties they need.
        /// </summary>
        public DialerInfo.ChangedHandler Changed;

        public DialerInfo()
        {
        }

        /// <summary>
        /// Copies the four values but not Changed, so the copy starts with no subscribers and
        /// changes to either object do not notify the other's handlers.
        /// </summary>
        public DialerInfo(DialerInfo info)
        {
            _dialState = info._dialState;
            _direction = info._direction;
            _phoneNumber = info._phoneNumber;
            _startedAt = info._startedAt;
        }

        public DateTime StartedAt
        {
            get { return _startedAt; }
            set
            {
                _startedAt = value;
                if (Changed != null)
                {
                    Changed();
                }
            }
        }

        public DialState State
        {
            get { return _dialState; }
        }

        /// <summary>
        /// State has no setter, so this is the path that raises Changed; it fires on every call,
        /// even when the new state equals the old one.
        /// </summary>
        public void SetState(DialState state)
        {
            _dialState = state;
            if (Changed != null)
            {
                Changed();
            }
        }

        public DialDirection Direction
        {
            get { return _direction; }
        }

        public void SetDirection(DialDirection value)
        {
            _direction = value;

            if (Changed != null)
            {
                Changed();
            }
        }

        public string PhoneNumber
        {
            get { return _phoneNumber; }
        }

        public void SetPhoneNumber(string value)
        {
            _phoneNumber = value;

            if (Changed != null)
            {
                Changed();
            }
        }

        /// <summary>
        /// Only InProgress, or Initializing with a known direction, maps to a call state. Every
        /// other combination maps to Idle, including Initializing with Unknown and any
        /// state other than these two.
        /// </summary>
        public GSMDeviceStateType ToDeviceStateType()
        {
            if (_dialState == DialState.InProgress)
            {
                return GSMDeviceStateType.CallInProgress;
            }
            else if (_dialState == DialState.Initializing && 
                _direction == DialDirection.InBound)
            {
                return GSMDeviceStateType.IncommingCall;
            }
            else if (_dialState == DialState.Initializing &&
                _direction == DialDirection.OutBound)
            {
                return GSMDeviceStateType.OutgoingCall;
            }
            else if (_dialState == DialState.Initializing &&
                _direction == DialDirection.Unknown)
            {
                return GSMDeviceStateType.Idle;
            }
            else
            {
                return GSMDeviceStateType.Idle;
            }
        }
    }
}
