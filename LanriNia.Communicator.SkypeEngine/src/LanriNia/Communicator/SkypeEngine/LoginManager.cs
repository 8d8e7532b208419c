/*
 * Tracks whether a user is logged in to the Skype runtime and turns login and logout requests into
 * calls on an injected ISkypeWrapper. LogIn and LogOut set the in-between states LoggingIn and
 * LoggingOut themselves. The wrapper's LoggedIn and LoggedOut events then set the final states.
 * Every change goes through the LoginState setter, which raises LogInStateChanged only when the
 * value really differs. StartSkype must make the wrapper ready before LogIn, because LogIn throws
 * until then.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;

using LanriNia.Communicator.SkypeContracts;
using LanriNia.Communicator.SkypeEngine.Skype;
using LanriNia.Communicator.Utilities.Logger;

namespace LanriNia.Communicator.SkypeEngine {
    [Export(typeof(ILoginManager))]
    public class LoginManager : ILoginManager {
        #region Fields

        private LoginStateEnum _loginState = LoginStateEnum.LoggedOut;
        private readonly ISkypeWrapper _skypeWrapper;
        #endregion

        #region Constructor

        [ImportingConstructor]
        public LoginManager(ISkypeWrapper skypeWrapper) {
            _skypeWrapper = skypeWrapper;

            // The handlers set their state whatever the current one is, so these events, not LogIn
            // or LogOut, finish each transition.
            _skypeWrapper.LoggedIn += OnLoggedIn;
            _skypeWrapper.LoggedOut += OnLoggedOut;
            
            // The field already holds LoggedOut, so the setter sees no change and no event fires
            // here.
            LoginState = LoginStateEnum.LoggedOut;
        }

        #endregion

        #region Events handlers

        private void OnLoggedIn(object sender, EventArgs args) {
            LoginState = LoginStateEnum.LoggedIn;
            Logger.Debug("Done logging in.");
        }

        private void OnLoggedOut(object sender, EventArgs args) {
            LoginState = LoginStateEnum.LoggedOut;
            Logger.Debug("Done logging out.");
        }

        #endregion

        #region Private static

        internal static Logger Logger = new Logger("SkypeEngine");

        #endregion

        #region Events

        private void FireLogInStateChanged() {
            if (LogInStateChanged != null) {
                LogInStateChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler LogInStateChanged;

        #endregion

        #region Public methods

        public void LogIn(string username, string password) {
            Logger.Debug("Logging in '" + username + "'.");

            // Only LoggedOut allows a new attempt, and the state stays LoggingIn until the wrapper
            // raises LoggedIn, so repeated calls are ignored in the meantime.
            if (LoginState != LoginStateEnum.LoggedOut) {
                Logger.Debug("User is already logged in, logging in or logging out, skipping.");
                return;
            }

            if (_skypeWrapper.IsReady) {
                try {
                    Logger.Debug("SkypeWrapper is ready, attempting to log in.");

                    // The state is set before the wrapper call, so the guard above already blocks
                    // a second LogIn while this one runs.
                    LoginState = LoginStateEnum.LoggingIn;
                    _skypeWrapper.LogIn(username, password);
                    Logger.Debug("Done starting to log in.");
                } catch {
                    // Rolling back to LoggedOut keeps later LogIn calls from being blocked, and
                    // the exception still reaches the caller.
                    LoginState = LoginStateEnum.LoggedOut;
                    Logger.Warning("Unexpected exception while logging in. Setting state to LoggedOut.");
                    throw;
                }
            } else {
                Logger.Debug("SkypeWrapper is not ready, throwing exception.");
                throw new InvalidOperationException("You have to start SkypeKit runtime first.");
            }
        }

        public void LogOut() {
            // LogOut may start from LoggingIn as well as from LoggedIn.
            if (LoginState == LoginStateEnum.LoggingOut || LoginState == LoginStateEnum.LoggedOut) {
                return;
            }

            Logger.Debug("Logging user out.");

            try {
                LoginState = LoginStateEnum.LoggingOut;
                _skypeWrapper.LogOut();
            } catch (Exception e) {
                Logger.Warning("Unexpected exception while loggin out. Setting state to LoggedOut.");
                Logger.Warning("  Message=" + e.Message);
                Logger.Warning("  StackTrace:");
                Logger.Warning(e.StackTrace);

                LoginState = LoginStateEnum.LoggedOut;
            }
        }

        public void StartSkype(bool isOnCSeries) {
            Logger.Debug("Starting skype runtime" + (isOnCSeries ? " (Is on C-Series)" : ""));
            
            var stopwatch = Stopwatch.StartNew();
            _skypeWrapper.StartSkype(isOnCSeries);
            Logger.Debug("Done starting skype runtime (took " + stopwatch.ElapsedMilliseconds + "ms)");
        }

        public void StopSkype() {
            _skypeWrapper.StopSkype();
        }

        public void SetAudioOutput(string deviceId) {
            _skypeWrapper.SetAudioOutput(deviceId);
        }

        #endregion

        #region Public properties

        public LoginStateEnum LoginState {
            get { return _loginState; }
            private set {
                // Equal values are ignored, so subscribers hear once per real transition.
                if (_loginState != value) {
                    _loginState = value;
                    FireLogInStateChanged();
                }
            }
        }
        #endregion
    }
}
