namespace LanriNia.Communicator.Logging
{
    using System;

    /// <summary>
    /// The e-mail engine's log: one instance over the Utilities log4net logger named "Email".
    /// </summary>
    public static class Logger
    {
        private static readonly Lazy<Utilities.Logger.Logger> LazyInstance = new Lazy<Utilities.Logger.Logger>(() => new Utilities.Logger.Logger("Email"));

        public static Utilities.Logger.Logger Instance
        {
            get { return LazyInstance.Value; }
        }
    }

    /// <summary>
    /// Trace of the POP3 sessions.
    /// </summary>
    public static class PopLogger
    {
        private static readonly Lazy<Utilities.Logger.Logger> LazyInstance = new Lazy<Utilities.Logger.Logger>(() => new Utilities.Logger.Logger("Pop3"));

        public static Utilities.Logger.Logger Instance
        {
            get { return LazyInstance.Value; }
        }
    }

    /// <summary>
    /// Trace of the SMTP sessions.
    /// </summary>
    public static class SmtpLogger
    {
        private static readonly Lazy<Utilities.Logger.Logger> LazyInstance = new Lazy<Utilities.Logger.Logger>(() => new Utilities.Logger.Logger("Smtp"));

        public static Utilities.Logger.Logger Instance
        {
            get { return LazyInstance.Value; }
        }
    }
}
