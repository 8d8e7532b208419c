using System;
using System.Globalization;

namespace Tobii.Internal.BuildInfo
{
    /// <summary>
    /// Version information
    /// </summary>
    internal static class VersionInfo
    {
        /// <summary>
        /// Build Major version number
        /// </summary>
        public const string Major = "5";
        
        /// <summary>
        /// Build Minor version number
        /// </summary>
        public const string Minor = "0";
            
        /// <summary>
        /// Build Release number
        /// </summary>
        public const string Release = "0";
        
        /// <summary>
        /// Build Revision number
        /// </summary>
        /// <remarks>
        /// Store as a string to avoid potential issues
        /// with Leading zeros being interpreted as OCTAL.
        /// </remarks>
        public const string Build = "33";
        
        /// <summary>
        /// Build Prefix
        /// </summary>
        public const string Prefix = "";
        
        /// <summary>
        /// Build Postfix
        /// </summary>
        public const string Postfix = "";

        /// <summary>
        /// Build Date
        /// </summary>
        /// <remarks>
        /// This is in string format -- slightly different to BuildTime (see next)
        /// this is in an "un-managed format" ... i.e. it will not be shown under
        /// the runtime's Localized setting as you might expect instead you
        /// should convert it: http://msdn.microsoft.com/en-us/library/system.datetime.parse.aspx
        /// </remarks>
        public const string BuildDate = "2015-09-24";

        /// <summary>
        /// Build Time
        /// </summary>
        /// <remarks>
        /// This is in string format -- slightly different to BuildDate (see previous)
        /// this is in an "un-managed format" ... i.e. it will not be shown under
        /// the runtime's Localized setting as you might expect instead you
        /// should convert it: http://msdn.microsoft.com/en-us/library/system.datetime.parse.aspx
        /// </remarks>
        public const string BuildTime = "09:28";
        
        /// <summary>
        /// The source control's Revision ID.
        /// </summary>
        public const string RevisionNumber = "14b9b924f2c02d45f729a5cc5ce3089e7c47de8a";
        
        /// <summary>
        /// The source control's Change ID.
        /// </summary>
        public const string ChangeList = "14b9b924f2c02d45f729a5cc5ce3089e7c47de8a";
        
        /// <summary>
        /// The (cpu) architecture the build is designed to run on
        /// <example>x86, x64, Any CPU, ...</example>
        /// </summary>
        public const string Platform = "x86";

        /// <summary>
        /// The build configuration <example>Debug, Release, ...</example>
        /// </summary>
        public const string Configuration = "Release";

        /// <summary>
        /// Developer Build Revision Number
        /// </summary>
        public const string DeveloperBuildRevision = "65534";

        /// <summary>
        /// Build version including Major, Minor, Release and Build Numbers
        /// <example>3.2.0.798</example>
        /// </summary>
        public const string BuildName = Major 
                                      + "." + Minor 
                                      + "." + Release 
                                      + "." + Build;

        /// <summary>
        /// Build Number (x.x.x) this will write excluding Build or Revision Nr
        /// <example>3.2.0</example>
        /// </summary>
        public static string BuildNumber 
        {
            // Major, Minor and Release are strings, so the three parts are joined as text; with
            // "5", "0" and "0" this gives "5.0.0". The invariant culture keeps the result free of
            // any locale formatting.
            get 
            {
                // Only the first three parts are included, so two builds that differ only in Build
                // return the same value here.
                return string.Format(CultureInfo.InvariantCulture,
                                     "{0}.{1}.{2}",
                                                        Major,
                                                        Minor,
                                                        Release); 
            }
        }

        public static string AssemblyVersion 
        {
            get { return BuildNumber; }
        }

        /// <summary>
        /// Full Build Number (x.x.x.x) this will include the Build or Revision Nr
        /// <example>3.2.0.798</example>
        /// </summary>
        public static string FullBuildNumber 
        {
            get 
            {
                return string.Format(CultureInfo.InvariantCulture, 
                                     "{0}.{1}", 
                                                        BuildNumber, 
                                                        Build); 
            }
        }

        /// <returns><c>true</c> if this is a developer build; otherwise, <c>false</c>.</returns>
        /// <remarks>
        /// When a Developer Build, the Build number will show as 65534
        /// </remarks>
        public static bool IsDeveloperBuild
        {
            get
            {
                // This is an ordinal string comparison, not a numeric one. A Build of "065534"
                // would therefore not count as a developer build. With Build "33" the result is
                // false.
                return Build.Equals(DeveloperBuildRevision);
            }
        }

        /// <summary>
        /// Version number (x.x.x), the same as BuildNumber
        /// <example>3.2.0</example>
        /// </summary>
        public static string Version
        {
            // An alias for BuildNumber, so it never includes the Build part.
            get { return BuildNumber; }
        }
    }

        /// <summary>
        /// Company Information
        /// </summary>
        internal static class CompanyInfo
        {
            /// <summary>
            /// Company name
            /// </summary>
            public const string Company = "Tobii AB";

            /// <summary>
            /// Copyright Range
            /// </summary>
            public const string CopyrightRange = "2011-2012";

            /// <summary>
            /// Copyright text
            /// </summary>
            public static string Copyright 
            {
                get 
                {
                    return string.Format(CultureInfo.InvariantCulture, "Copyright {0} {1}", Company, CopyrightRange);
                }
            }
        }
}
