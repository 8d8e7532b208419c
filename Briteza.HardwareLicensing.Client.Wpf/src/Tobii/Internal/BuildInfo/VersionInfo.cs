/*
 * Holds build-time version constants. BuildNumber formats Major, Minor and Release as "1.0.0",
 * which Version and AssemblyVersion return. FullBuildNumber appends Build to give "1.0.0.65534",
 * matching BuildName. IsDeveloperBuild compares Build with DeveloperBuildRevision as strings, and
 * both hold "65534" here, so it returns true.
 */
using System.Globalization;

namespace Tobii.Internal.BuildInfo
{
  internal static class VersionInfo
  {
    public const string Major = "1";
    public const string Minor = "0";
    public const string Release = "0";
    public const string Build = "65534";
    public static string BuildNumber { get { return string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}", Major, Minor, Release); } }
    public const string Prefix = "";
    public const string Postfix = "";
    public const string BuildDate = "2018-12-19";
    public const string BuildTime = "11:47 AM";
    public static string AssemblyVersion { get { return BuildNumber; } }

    public const string RevisionNumber = "0";
    public const string ChangeList = "0";
    public const string Platform = "AnyCPU";
    public const string Configuration = "Debug";
    public const string DeveloperBuildRevision = "65534";
    public static string FullBuildNumber { get { return string.Format(CultureInfo.InvariantCulture, "{0}.{1}", BuildNumber, Build); } }
    public static bool IsDeveloperBuild { get { return (Build.Equals(DeveloperBuildRevision)); } }
    public const string BuildName = "1.0.0.65534";
    public static string Version { get { return BuildNumber; } }
  }
}
