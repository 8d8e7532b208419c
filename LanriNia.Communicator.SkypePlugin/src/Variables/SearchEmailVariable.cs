/*
 * Declares the search e-mail plugin variable with a fixed ID and a localized name. It starts with
 * an empty value and keeps a reference to the document.
 */
namespace LanriNia.Communicator.SkypePlugin.Variables
{
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.SkypePlugin.Properties;

    class SearchEmailVariable : PluginVariableClass
    {
        public const string VariableID = "{8BD17028-B2D2-4707-9E01-A54960BDCC68}";
        private SkypeDocument _document;

        public SearchEmailVariable(SkypeDocument document)
            : base(VariableID, Resources.VariableSearchEmailName)
        {
            this.SetValue("", false);
            this._document = document;
        }
    }
}
