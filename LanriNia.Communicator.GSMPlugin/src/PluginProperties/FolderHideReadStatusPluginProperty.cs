/*
 * Declares a Boolean plugin property for the GSM document. It is keyed by a fixed GUID, and its
 * default value is the string Boolean.FalseString.
 */
using System;

using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.GSMPlugin.PluginProperties
{
    class FolderHideReadStatusPluginProperty : PluginPropertyClass<GSMDocument>
    {
        public const string PluginPropertyID = "{28F6E603-7A0D-4032-825A-C2B88CB715A6}";

        public FolderHideReadStatusPluginProperty()
            : base(PluginPropertyID, PluginPropertyType.Boolean, Boolean.FalseString)
        {
        }
    }
}
