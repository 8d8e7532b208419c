using System;

namespace Tobii.Internal.BuildInfo
{
	/// <summary>
	/// This file is auto-generated during build, do not edit/commit as cs-code!
	/// </summary>
	internal static class VersionInfo
	{
		public const string Major = "1";
		public const string Minor = "4";
		public const string Release = "3";
		public const string Build = "1472";
		public const string Prefix = "";
		public const string Postfix = "";

		public static string BuildNumber
		{
			get { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}.{2}", Major, Minor, Release); }
		}

		public static string AssemblyVersion
		{
			get { return BuildNumber; }
		}

		public static string FullBuildNumber
		{
			get { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1}", BuildNumber, Build); }
		}

		public static bool IsDeveloperBuild
		{
			get { return Build.Equals(DeveloperBuildRevision); }
		}

		public static string Version
		{
			get { return BuildNumber; }
		}

		public const string BuildDate = "2015-05-05";
		public const string BuildTime = "11:21";
		public const string RevisionNumber = "1a0284b99a2f636bb56db2b05b0a53fa1be299c3";
		public const string ChangeList = "1a0284b99a2f636bb56db2b05b0a53fa1be299c3";
		public const string Platform = "x86";
		public const string Configuration = "Release";
		public const string DeveloperBuildRevision = "65534";
		public const string BuildName = "1.4.3.1472";
	}
}
