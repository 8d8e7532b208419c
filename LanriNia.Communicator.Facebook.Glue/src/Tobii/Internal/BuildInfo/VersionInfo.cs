using System.Globalization;

namespace Tobii.Internal.BuildInfo
{
    internal static class VersionInfo
    {
        /// <example>"0"</example>
        public const string Major = @"5";

        /// <example>"1"</example>
        public const string Minor = @"0";

        /// <example>"2"</example>
        public const string Release = @"0";

        /// <example>"65535"</example>
        public const string Build = @"33";

        /// <example>"debug", "beta", "rc" or empty string.</example>
        public const string Prefix = @"";

        /// <example>"-internal", "-public" or empty string.</example>
        public const string Postfix = @"";

        /// <example>"2007-04-08"</example>
        public const string BuildDate = @"2015-09-24";

        /// <example>"14:44"</example>
        public const string BuildTime = @"09:28";

        /// <example>"1234"</example>
        public const string RevisionNumber = @"14b9b924f2c02d45f729a5cc5ce3089e7c47de8a";

        /// <example>"1234"</example>
        public const string ChangeList = @"14b9b924f2c02d45f729a5cc5ce3089e7c47de8a";

        /// <example>"x86", "x64" or "Any CPU".</example>
        public const string Platform = @"x86";

        /// <example>"Debug" or "Release".</example>
        public const string Configuration = @"Release";

        /// <summary>Value of Build property denoting developer build.</summary>
        public const string DeveloperBuildRevision = @"65534";

        public static string BuildNumber
        {
            // Major.Minor.Release
            get
            {
                // Invariant culture keeps the separators as dots whatever the locale; the
                // constants here give "5.0.0".
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", Major, Minor, Release);
            }
        }

        /// <summary>This is the assembly version.</summary>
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

        /// <summary>
        /// Constant kept apart from FullBuildNumber, so both must change together when Major,
        /// Minor, Release or Build change.
        /// </summary>
        public const string BuildName = @"5.0.0.33";

        /// <summary>Returns <c>true</c> if build number equals a predefined value for local developer builds.</summary>
        public static bool IsDeveloperBuild
        {
            get
            {
                // String comparison against "65534"; a build number of 33 means this is not a
                // developer build.
                return Build.Equals(DeveloperBuildRevision);
            }
        }

        /// <summary>
        /// This is the "official version string" name.
        /// </summary>
        public static string Version
        {
            get
            {
                // Same text as AssemblyVersion, without the Build part.
                return BuildNumber;
            }
        }

    }
}
