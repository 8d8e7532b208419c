/*
 * An exception type with the standard constructor set. The `format` overloads build the message
 * with `string.Format` before the base constructor runs, so a format string whose placeholders
 * exceed the given arguments throws `FormatException` during construction. `[Serializable]`
 * together with the protected constructor lets instances be serialized and restored.
 */
using System;
using System.Runtime.Serialization;

namespace LanriNia.Communicator.SkypeEngine.Utilities
{
    [Serializable]
    public class SkypeWrapperNotInitializedException : Exception
    {
        public SkypeWrapperNotInitializedException()
            : base()
        {
        }

        public SkypeWrapperNotInitializedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// For example, ("Wrapper {0} not ready", "x") gives the message "Wrapper x not ready".
        /// </summary>
        public SkypeWrapperNotInitializedException(string format, params object[] args)
            : base(string.Format(format, args))
        {
        }

        public SkypeWrapperNotInitializedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public SkypeWrapperNotInitializedException(string format, Exception innerException, params object[] args)
            : base(string.Format(format, args), innerException)
        {
        }

        protected SkypeWrapperNotInitializedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
