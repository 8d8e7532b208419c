using System.Globalization;

namespace Tobii.Internal.BuildInfo
{
    internal static class CompanyInfo
    {
        public const string Company = "Example Company";
        public const string CopyrightRange = "2011-2014";

        public static string Copyright
        {
            get { return string.Format(CultureInfo.InvariantCulture, "Copyright {0} {1}", Company, CopyrightRange); }
        }
    }
}
