/*
 * Rejects any table or column name that fails SqlValidator.IsNameValid by throwing a
 * MigrationException that names the value and its kind.
 */
namespace LanriNia.Communicator.Utilities.Data.Migrate
{
    internal static class ErrorReporter
    {  
        internal static void ValidateName(string name, string type)
        {
            if (SqlValidator.IsNameValid(name) == false)
            {
                throw new MigrationException(
                    string.Format("'{0}' is not a valid name for a {1}", name, type));
            }
        }
    }
}
