using System.Globalization;

// ReSharper disable once CheckNamespace
namespace Tobii.Internal.BuildInfo
{
    /// <summary>
    /// Company Specific information
    /// </summary>
    internal static class CompanyInfo
    {
        // ReSharper disable UnusedMember.Global
        // ReSharper disable MemberCanBePrivate.Global

        public const string Company = "Tobii AB";

        public const string CopyrightRange = "2010-2013";

        public static string Copyright
        {
            // Uses the invariant culture so the text does not depend on the current locale.
            get { return string.Format(CultureInfo.InvariantCulture, "Copyright {0} {1}", Company, CopyrightRange); }
        }

        // ReSharper restore UnusedMember.Global
        // ReSharper restore MemberCanBePrivate.Global
    }
}
