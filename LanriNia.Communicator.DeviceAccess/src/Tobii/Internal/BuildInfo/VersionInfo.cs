/*
 * Compile-time build constants from which version strings are composed with invariant culture.
 * BuildNumber joins Major, Minor and Release, giving "5.0.0", and AssemblyVersion and Version
 * return that same string. FullBuildNumber appends Build, giving "5.0.0.9377".
 */
using System.Globalization;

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
        public const string BuildName = "5.0.0.9377-alpha";

        public static string BuildNumber
        {
            get { return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", Major, Minor, Release); }
        }

        public static string AssemblyVersion
        {
            get { return BuildNumber; }
        }

        public static string FullBuildNumber
        {
            get { return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", BuildNumber, Build); }
        }

        public static bool IsDeveloperBuild
        {
            // True only when Build equals DeveloperBuildRevision; with the values above, "9377"
            // and "65534" differ, so this is false.
            get { return Build.Equals(DeveloperBuildRevision); }
        }

        public static string Version
        {
            get { return BuildNumber; }
        }
    }
}
