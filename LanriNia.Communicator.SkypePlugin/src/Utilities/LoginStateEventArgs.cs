/*
 * Carries a login state and a message for login events. Both are set by the constructor and stay
 * writable afterwards.
 */
using System;
using System.Xml.Serialization;
using LanriNia.Communicator.SkypeContracts;

namespace LanriNia.Communicator.SkypePlugin.Utilities
{
    public class LoginStateEventArgs : EventArgs
    {
        public LoginStateEventArgs(LoginStateEnum state, string message)
        {
            LoginState = state;
            Message = message;
        }

        public String Message { get; set; }

        public LoginStateEnum LoginState { get; set; }  
    }
}
