using System;
using System.Globalization;
using System.Reflection;
using Tobii.Internal.BuildInfo;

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

        /// <summary>
        ///     Returns the version string on the form &lt;major.minor.release&gt;
        /// </summary>
        public static string BuildNumber
        {
            // InvariantCulture keeps the output independent of the OS locale. With the constants
            // above it gives "5.0.0".
            get { return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", Major, Minor, Release); }
        }

        /// <summary>
        ///     Returns the version string on the form &lt;major.minor.release&gt;
        /// </summary>
        public static string AssemblyVersion
        {
            get { return BuildNumber; }
        }

        /// <summary>
        ///     Returns the version string on the form &lt;major.minor.release&gt;.&lt;build&gt;
        /// </summary>
        public static string FullBuildNumber
        {
            // Appends Build to BuildNumber, giving "5.0.0.9377".
            get { return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", BuildNumber, Build); }
        }

        /// <summary>
        ///     Returns true if this is a developer build.
        /// </summary>
        public static bool IsDeveloperBuild
        {
            // Ordinal string comparison. With Build "9377" and DeveloperBuildRevision "65534" this
            // returns false.
            get { return Build.Equals(DeveloperBuildRevision); }
        }

        /// <summary>
        ///     Returns the version string on the form &lt;major.minor.release&gt; (e.g. used for WindowTitle).
        /// </summary>
        public static string Version
        {
            get { return BuildNumber; }
        }
    }

    internal static class CompanyInfo
    {
        public const string Company = "Tobii AB";
        public const string CopyrightRange = "2011-2014";

        public static string Copyright
        {
            get { return string.Format(CultureInfo.InvariantCulture, "Copyright {0} {1}", Company, CopyrightRange); }
        }
    }
}
