using System;

/// <summary>
/// CoverageExclude.
/// This attribute expresses a justified exception to code coverage, if any.
/// It is used for documentation purposes and for filter code coverage reports.
/// </summary>
[AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
sealed class CoverageExcludeAttribute : Attribute
{
    /// <summary>
    /// CoverageExclude attribute.
    /// </summary>
    public CoverageExcludeAttribute(string reason)
    {
    }
}
