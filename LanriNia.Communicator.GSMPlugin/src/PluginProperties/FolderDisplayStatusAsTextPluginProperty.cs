/*
 * Declares a Boolean plugin property for the GSM document. It is identified by a fixed GUID and
 * defaults to false through Boolean.FalseString.
 */
using System;

using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.GSMPlugin.PluginProperties
{
    class FolderDisplayStatusAsTextPluginProperty : PluginPropertyClass<GSMDocument>
    {
        public const string PluginPropertyID = "{A01FCD4B-6F58-4e06-8EB3-C8E5F3AA3E4E}";

        public FolderDisplayStatusAsTextPluginProperty()
            : base(PluginPropertyID, PluginPropertyType.Boolean, Boolean.FalseString)
        {
        }
    }
}
