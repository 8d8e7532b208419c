/*
 * Accepts names that start with a letter, _, @ or # and go on with letters, digits, _, @ or #; the
 * regex is built once, on first use.
 */
using System;
using System.Text.RegularExpressions;

namespace LanriNia.Communicator.Utilities.Data.Migrate
{
    public static class SqlValidator
    {
        private static readonly Lazy<Regex> NameRegex = new Lazy<Regex>(() => new Regex(@"^[a-zA-Z_@#][a-zA-Z0-9_@#]*$"));

        public static bool IsNameValid(string name)
        {
            return NameRegex.Value.Match(name).Success;
        }
    }
}
