using System.Globalization;

namespace Tobii.Internal.BuildInfo
{
    internal static class CompanyInfo
    {
        /// <summary>The name of the company (1-63 chars, unrestricted).</summary>
        public const string Company = "Tobii AB";

        /// <summary>Copyrighted range of years (1-31 chars, unrestricted).</summary>
        public const string CopyrightRange = "2011-2012";

        /// <summary>"Copyright Holder Year-Year".</summary>
        /// <example>Copyright Tobii AB 2011-2012</example>
        public static string Copyright
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "Copyright {0} {1}", Company, CopyrightRange);
            }
        }
    }
}
