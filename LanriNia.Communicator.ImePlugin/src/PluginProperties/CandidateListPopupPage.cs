/*
 * Declares a plugin property of type PageRef, identified by the GUID constant below, whose default
 * value is an empty string, meaning no page is referenced yet.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
namespace LanriNia.Communicator.ImePlugin.PluginProperties
{
    class CandidateListPopupPage : PluginPropertyClass<ImePlugin>
    {
        public const string PluginPropertyID = "{2B5A797B-C2A9-4a31-AC24-A43FD5309F3A}";

        public CandidateListPopupPage()
            : base(PluginPropertyID, PluginPropertyType.PageRef, string.Empty)
        {
           
        }      
    }
}
