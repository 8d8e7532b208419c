/*
 * Exception carrying only a message, derived from ApplicationException.
 */
using System;

namespace LanriNia.Communicator.PluginBase
{
    public class DisplayDesignException : ApplicationException
    {
        public DisplayDesignException(string message)
            : base(message)
        {
        }
    }
}
