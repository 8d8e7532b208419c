/*
 * Holds fixed build identifiers as string constants and derives version strings from them with the
 * invariant culture, so the output never varies with the machine's locale.
 */
using System.Globalization;

namespace Tobii.Internal.BuildInfo
{
    internal static class VersionInfo
    {
        public const string Major = "0";
        public const string Minor = "1";
        public const string Release = "1";
        public const string Build = "137";
        public const string Prefix = "";
        public const string Postfix = "alpha";
        public const string BuildDate = "2015-08-26";
        public const string BuildTime = "16:56";
        public const string RevisionNumber = "0";
        public const string ChangeList = "0";
        public const string Platform = "x86";
        public const string Configuration = "Release";
        public const string DeveloperBuildRevision = "65534";
        public const string BuildName = "0.1.1.137-alpha";

        public static string BuildNumber
        {
            get
            {
                // Joins Major, Minor and Release with dots, so the current values give "0.1.1";
                // AssemblyVersion and Version both return this same string.
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}",
                    Major,
                    Minor,
                    Release);
            }
        }

        public static string AssemblyVersion
        {
            get { return BuildNumber;}
        }

        public static string FullBuildNumber
        {
            get
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}.{1}",
                    BuildNumber,
                    Build);
            }
        }

        public static bool IsDeveloperBuild
        {
            get
            {
                // This is an ordinal string comparison of two constants; with Build "137" it
                // yields false.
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
