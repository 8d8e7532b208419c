using System;
using System.Globalization;
using System.Reflection;

namespace Tobii.Internal.BuildInfo
{
    internal static class VersionInfo
    {
        public const string Major = "5";
        public const string Minor = "0";
        public const string Release = "0";
        public const string Build = "9377";

        public const string Prefix = "";
        public const string Postfix = "alpha";

        public const string BuildDate = "2017-03-03";
        public const string BuildTime = "11:46";
        public const string RevisionNumber = "0d66736de92e3449fcba2badd3a5dbe16c32cc9e";
        public const string ChangeList = "0d66736de92e3449fcba2badd3a5dbe16c32cc9e";
        public const string Platform = "x86";
        public const string Configuration = "Release";
        public const string DeveloperBuildRevision = "65534";

        /// <summary>
        /// Built at compile time by joining the parts with dots and a hyphen before Postfix.
        /// </summary>
        public const string BuildName = Major + "." + Minor + "." + Release + "." + Build + "-" + Postfix;

        public static string BuildNumber
        {
            get
            {
                // Joins only the first three parts; for example Major 1, Minor 2 and Release 3
                // give "1.2.3".
                return string.Format(CultureInfo.InvariantCulture , "{0}.{1}.{2}" , Major , Minor , Release);
            }
        }

        /// <summary>
        /// Same value as BuildNumber, without the Build part.
        /// </summary>
        public static string AssemblyVersion
        {
            get
            {
                return BuildNumber;
            }
        }

        public static string FullBuildNumber
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", BuildNumber, Build);
            }
        }

        public static bool IsDeveloperBuild
        {
            get
            {
                // True only when Build is exactly the DeveloperBuildRevision string; they are
                // compared as text, not as numbers.
                return Build.Equals(DeveloperBuildRevision);
            }
        }

        public static string Version
        {
            get
            {
                return BuildNumber;
            }
        }

    }
}

namespace Tobii.Internal.BuildInfo
{
    internal static class CompanyInfo
    {
        public const string Company = "Tobii AB";
        public const string CopyrightRange = "2011-2014";
        public static string Copyright
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "Copyright {0} {1}", Company, CopyrightRange);
            }
        }
    }
}
