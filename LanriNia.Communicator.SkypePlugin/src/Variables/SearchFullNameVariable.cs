/*
 * Declares the search full-name plugin variable with a fixed ID and a localized name. It starts
 * with an empty value and keeps a reference to the document.
 */
namespace LanriNia.Communicator.SkypePlugin.Variables
{
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.SkypePlugin.Properties;

    class SearchFullNameVariable : PluginVariableClass
    {
        public const string VariableID = "{93383A80-A043-4E35-9016-C812C3B824CA}";
        private SkypeDocument _document;

        public SearchFullNameVariable(SkypeDocument document)
            : base(VariableID, Resources.VariableSearchFullnameName)
        {
            this.SetValue("", false);
            this._document = document;
        }
    }
}
