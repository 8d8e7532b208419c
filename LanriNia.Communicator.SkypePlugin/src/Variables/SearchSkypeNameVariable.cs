/*
 * Declares the search Skype-name plugin variable with a fixed ID and a localized name. It starts
 * with an empty value and keeps a reference to the document.
 */
namespace LanriNia.Communicator.SkypePlugin.Variables
{
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.SkypePlugin.Properties;

    class SearchSkypeNameVariable : PluginVariableClass
    {
        public const string VariableID = "{04F5B477-8149-4AA8-A90A-5A3476BD71AC}";
        private SkypeDocument _document;

        public SearchSkypeNameVariable(SkypeDocument document) : base(VariableID, Resources.VariableSearchSkypenameName)
        {
            this.SetValue("", false);
            this._document= document;
        }
    }
}
