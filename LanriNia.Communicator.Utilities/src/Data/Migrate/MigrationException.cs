using System;

namespace LanriNia.Communicator.Utilities.Data.Migrate
{
    public class MigrationException : Exception
    {
        public MigrationException(string message) : base(message)
        {
        }

        public MigrationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
