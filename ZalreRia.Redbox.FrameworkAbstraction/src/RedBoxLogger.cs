/*
 * Implements the client logging interface by writing errors, warnings and fatal messages to the
 * console with a severity prefix. Debug and info messages are discarded, and exception arguments
 * are not written.
 */
using System;

using ZalreRia.FrameworkAbstraction.Client.Interfaces;

namespace ZalreRia.Redbox.FrameworkAbstraction
{
    internal class RedBoxLogger : ILog
    {
        #region Implementation of ILog

        public void Debug(string message)
        {
        }

        public void Error(string message, Exception ex = null)
        {
            LogMessage("ERROR:" + message);
        }

        public void Fatal(string message, Exception ex = null)
        {
            LogMessage("FATAL:" + message);
        }

        public void Info(string message)
        {
        }

        public void Warn(string message, Exception ex = null)
        {
            LogMessage("WARN:" + message);
        }

        #endregion

        #region Private Methods
        private void LogMessage(string message)
        {
            // Each line is the prefix, a colon, the severity and the message; for example,
            // Warn("x") writes ZalreRia.Redbox.FAC:WARN:x.
            Console.WriteLine("ZalreRia.Redbox.FAC" + ":" + message);
        }
        #endregion
    }
}
