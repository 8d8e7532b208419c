/*
 * A static map from string keys to int values, shared class-wide.
 */
using System.Collections.Generic;

internal class SwitchTables
{
    internal static Dictionary<string, int> Lookup;
}
