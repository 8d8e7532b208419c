/*
 * Exception type with only a parameterless constructor, so it carries no message.
 */
using System;

namespace LanriNia.Communicator.GSMContracts
{

    public class InvalidStateException : Exception
    {
        public InvalidStateException()
            : base()
        {
        }
    }

}
