/*
 * Attribute taking a reason string, allowed several times on any target.
 */
using System;

[AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
internal sealed class CoverageExcludeAttribute : Attribute
{
    public CoverageExcludeAttribute(string reason)
    {
    }
}
