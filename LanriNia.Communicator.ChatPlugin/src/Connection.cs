/*
 * Defines the event-data classes for chat events: a network on connect or failed connect, a
 * username with its network, a contact, an IM, a presence, an error string, an exception, a
 * completed contact list and a text message. Each class stores the value passed to its constructor
 * in a private field and exposes it only through a get-only property, and no member reassigns that
 * field afterwards. ContactsChatHistoryEventArgs carries no data at all. The configuration form's
 * document-event handlers take four of these types as arguments.
 */
using System;
using System.Windows.Forms;

using Microsoft.Win32;

using LanriNia.Communicator.ChatPlugin.AOL;
using LanriNia.Communicator.PluginUtilities;

using LanriNia.Communicator.ChatPlugin.Properties;
using System.Security;

namespace LanriNia.Communicator.ChatPlugin
{
    /// <summary>
    /// Names the network a login attempt failed on; the configuration form's handler ignores it and
    /// just switches to the offline state.
    /// </summary>
    public class ConnectFailedEventArgs : EventArgs
    {
        NetworkType _network;

        public NetworkType Network
        {
            get { return _network; }
        }

        public ConnectFailedEventArgs(NetworkType network)
        {
            _network = network;
        }
    }

    /// <summary>
    /// Pairs a username with its network without a Contact object; the configuration form receives
    /// it when adding a contact fails and only redraws its list.
    /// </summary>
    public class ContactUsernameEventArgs : EventArgs
    {
        string _username;
        NetworkType _nwtype;

        public string Username
        {
            get { return _username; }
        }

        public NetworkType NwType
        {
            get { return _nwtype; }
        }

        public ContactUsernameEventArgs(string username,NetworkType type)
        {
            _username = username;
            _nwtype = type;
        }
    }

    /// <summary>
    /// The configuration form does not read Contact; it redraws its whole tree on added or removed
    /// contacts.
    /// </summary>
    public class ContactEventArgs : EventArgs
    {
        Contact _contact;

        public Contact Contact
        {
            get { return _contact; }
        }

        public ContactEventArgs(Contact contact)
        {
            _contact = contact;
        }
    }

    public class IMEventArgs : EventArgs
    {
        IM _im;

        public IM IM
        {
            get { return _im; }
        }

        public IMEventArgs(IM im)
        {
            _im = im;
        }
    }

    public class PresenceEventArgs : EventArgs
    {
        Presence _presence;

        public Presence Presence
        {
            get { return _presence; }
        }

        public PresenceEventArgs(Presence presence)
        {
            _presence = presence;
        }
    }

    public class ErrorEventArgs : EventArgs
    {
        string _errorStr;

        public string ErrorStr
        {
            get { return _errorStr; }
        }

        public ErrorEventArgs(string errorStr)
        {
            _errorStr = errorStr;
        }
    }

    /// <summary>
    /// No payload, so handlers learn only that the event occurred.
    /// </summary>
    public class ContactsChatHistoryEventArgs : EventArgs
    {
        public ContactsChatHistoryEventArgs()
        {
        }
    }

    /// <summary>
    /// The configuration form reads Network to filter: Private and Skype connections do not change
    /// its public-network controls.
    /// </summary>
    public class ConnectedEventArgs : EventArgs
    {
        NetworkType _network;

        public NetworkType Network
        {
            get { return _network; }
        }

        public ConnectedEventArgs(NetworkType network)
        {
            _network = network;
        }
    }

    /// <summary>
    /// Event data carrying an exception that the chat client caught.
    /// </summary>
    public class ExceptionEventArgs : EventArgs
    {
        Exception _exception;

        public Exception Exception
        {
            get { return _exception; }
        }

        public ExceptionEventArgs(Exception exception)
        {
            _exception = exception;
        }
    }

    /// <summary>
    /// Event data for a contact list that has been downloaded completely.
    /// </summary>
    public class CompletedContactListEventArgs : EventArgs
    {
        ContactList _contacts;

        public ContactList Contacts
        {
            get { return _contacts; }
        }

        public CompletedContactListEventArgs(ContactList contacts)
        {
            _contacts = contacts;
        }
    }

    /// <summary>
    /// Event data wrapping one received text message.
    /// </summary>
    public class TextMessageEventArgs : EventArgs
    {
        TextMessage _message;

        public TextMessage Message
        {
            get { return _message; }
        }

        public TextMessageEventArgs(TextMessage message)
        {
            _message = message;
        }
    }
}
