/*
 * Turns the login manager's state-change event into LoginStateChanged events carrying the new
 * state and a user-facing message. It keeps the previous state between events; only a change from
 * NotLoggedIn to LoggedIn or to Failed produces a message, and every other change carries null.
 */
using System;
using LanriNia.Communicator.SkypeContracts;
using LanriNia.Communicator.SkypePlugin.Properties;
using LanriNia.Communicator.SkypePlugin.Utilities;
using LanriNia.Communicator.Utilities.DotNet;

namespace LanriNia.Communicator.SkypePlugin
{
    internal class LoginStateChangeEventConverter
    {
        private readonly ILoginManager _loginManager;

        internal event EventHandler<LoginStateEventArgs> LoginStateChanged;

        /// <summary>
        /// Starting at Failed means the first event always gets a null message: a first change to
        /// NotLoggedIn gives null, then a change to LoggedIn gives the success message.
        /// </summary>
        private LoginStateEnum _previousState = LoginStateEnum.Failed;

        internal LoginStateChangeEventConverter(ILoginManager loginManager)
        {
            _loginManager = loginManager;
            _loginManager.LogInStateChanged += OnStateChanged;
        }

        private void OnStateChanged(object sender, EventArgs args)
        {
            var loginState = _loginManager.LoginState;
            var message = GetStateChangeMessage(loginState, _previousState);
            // Updated before firing, so a handler that causes another change sees this state as
            // the old one.
            _previousState = loginState;
            EventHelper.Fire(LoginStateChanged, sender, new LoginStateEventArgs(loginState, message));
        }

        internal static string GetStateChangeMessage(LoginStateEnum newState, LoginStateEnum oldState)
        {
            if ((oldState == LoginStateEnum.NotLoggedIn) && (newState == LoginStateEnum.LoggedIn))
            {
                return Resources.SuccessfulyLogInMessage;
            }

            if ((oldState == LoginStateEnum.NotLoggedIn) && (newState == LoginStateEnum.Failed))
            {
                return Resources.CannotLogInMessage;
            }

            return null;
        }
    }
}
