/*
 * Declares the exception types raised around connecting, disconnecting, sending events and
 * Bluetooth LE availability, with enums that classify connection and send failures. Each exception
 * carries its reason and an optional untyped Details object instead of a message string. Event
 * send failures also keep the event that failed.
 */
using System;

namespace Briteza.AccessIt
{
    public enum ConnectionFailureReason
    {
        CouldNotGetDevice,
        CouldNotFindService,
        CoundNotFindCharacteristic,
        CouldNotConfigureCharacteristic
    }

    public class AccessItConnectionFailureException : Exception
    {
        public ConnectionFailureReason Reason { get; }
        public object Details { get; }

        /// <summary>
        /// With only a reason given, Details is left null.
        /// </summary>
        public AccessItConnectionFailureException(ConnectionFailureReason reason) : this(reason, null)
        {
        }

        public AccessItConnectionFailureException(ConnectionFailureReason reason, object details)
        {
            this.Reason = reason;
            this.Details = details;
        }
    }

    public class AccessItTooManyKeysException : Exception
    {
        public AccessItTooManyKeysException()
        {
        }
    }

    public enum EventFailedReason
    {
        AccessDenied,
        ProtocolError,
        Unreachable,
        Unknown
    }

    public class AccessItEventFailedToSendException : Exception
    {
        public AccessItEvent Event { get; }
        public EventFailedReason Reason { get; }
        public object Details { get; }

        public AccessItEventFailedToSendException(AccessItEvent aevent, EventFailedReason reason) : this(aevent, reason, null)
        {
        }

        /// <summary>
        /// A failure given only details is classified as EventFailedReason.Unknown.
        /// </summary>
        public AccessItEventFailedToSendException(AccessItEvent aevent, object details) : this(aevent, EventFailedReason.Unknown, details)
        {
        }

        public AccessItEventFailedToSendException(AccessItEvent aevent, EventFailedReason reason, object details)
        {
            this.Event = aevent;
            this.Reason = reason;
            this.Details = details;
        }
    }

    public class AccessItBluetoothLeUnavailbleException : Exception
    {
        public AccessItBluetoothLeUnavailbleException()
        {
        }
    }

    public class AccessItDisconnectFailureException : Exception
    {
        public object Details { get; }

        public AccessItDisconnectFailureException(object details)
        {
            this.Details = details;
        }
    }
}
