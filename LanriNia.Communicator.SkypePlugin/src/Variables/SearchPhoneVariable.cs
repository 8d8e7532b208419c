/*
 * Declares the search phone plugin variable with a fixed ID and a localized name. It starts with
 * an empty value and keeps a reference to the document.
 */
namespace LanriNia.Communicator.SkypePlugin.Variables
{
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.SkypePlugin.Properties;

    class SearchPhoneVariable : PluginVariableClass
    {
        public const string VariableID = "{F20F820F-2047-422D-984F-2C0C3C536CA6}";
        private SkypeDocument _document;

        public SearchPhoneVariable(SkypeDocument document) : base(VariableID, Resources.VariableSearchPhoneName)
        {
            this.SetValue("", false);
            this._document = document;
        }
    }
}
