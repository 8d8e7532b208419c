/*
 * Linear lookups over indexed library collections, each returning the first match.
 */
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginBase
{
    public static class PluginButtonTypeExtensions
    {
        public static VSCommunicatorLib.ScriptCommand GetFirstScriptCommandById(this ScriptCommandCollection collection, string id)
        {
            // The count is read once. The first command whose CommandID matches exactly
            // (case-sensitive) wins, and null means none matched.
            for (int i = 0, count = collection.Count; i < count; i++)
            {
                var item = collection.GetAt(i);
                if (item.CommandID == id)
                {
                    return item;
                }
            }
            return null;
        }

        public static string GetByName(this IParameterCollection collection, string name, string def)
        {
            for (int i = 0, count = collection.Count; i < count; i++)
            {
                var parameter = collection.GetAt(i);
                if (parameter.Name == name)
                {
                    return parameter.Value;
                }
            }
            // The caller's default comes back when no parameter has that exact name.
            return def;
        }
    }
}
