/*
 * Exposes fixed version strings and composes them into version text. BuildNumber joins Major,
 * Minor and Release as "1.0.0", and FullBuildNumber appends Build to give "1.0.0.65534".
 */
using System.Globalization;

// ReSharper disable once CheckNamespace
namespace Tobii.Internal.BuildInfo
{
    internal static class VersionInfo
    {
        // ReSharper disable UnusedMember.Global
        // ReSharper disable MemberCanBePrivate.Global

        public const string Major = "1";
        public const string Minor = "0";
        public const string Release = "0";
        public const string Build = "65534";

        public const string Prefix = "";
        public const string Postfix = "";

        public const string BuildDate = "2018-11-15";
        public const string BuildTime = "1:25 PM";

        public const string RevisionNumber = "0";
        public const string ChangeList = "0";

        public static string BuildNumber
        {
            get { return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", Major, Minor, Release); }
        }

        public static string AssemblyVersion
        {
            // Returns the same three-part value as Version, with no build number.
            get { return BuildNumber; }
        }

        public const string Platform = "Any";
        public const string Configuration = "Debug";

        public static string FullBuildNumber
        {
            get { return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", BuildNumber, Build); }
        }

        public const string DeveloperBuildRevision = "65534";

        public static bool IsDeveloperBuild
        {
            // This is true for these constants, because Build and DeveloperBuildRevision hold the
            // same string. It uses an ordinal string comparison.
            get { return Build.Equals(DeveloperBuildRevision); }
        }

        /// <summary>
        /// Holds the same value as FullBuildNumber but as a literal, so it does not follow changes
        /// to the parts above.
        /// </summary>
        public const string BuildName = "1.0.0.65534";
        public static string Version
        {
          get { return BuildNumber; }
        }

        // ReSharper restore UnusedMember.Global
        // ReSharper restore MemberCanBePrivate.Global
    }
}
