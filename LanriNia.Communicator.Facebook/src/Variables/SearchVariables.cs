using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.Variables
{
    /// <summary>
    /// The text the friend search results are filtered by.
    /// </summary>
    class SearchFriendsTextVariable : PluginVariableClass
    {
        public const string VariableID = "{3BAFAB52-4D74-4F77-958D-0697332DA705}";
        private readonly FacebookDocument _document;

        public SearchFriendsTextVariable(FacebookDocument document)
            : base(VariableID, Resources.VariableSearchFriendsTextName)
        {
            _document = document;
            SetValue(string.Empty, false);
        }

        protected override void OnValueChanged()
        {
            base.OnValueChanged();
            _document.SearchFriendsText = GetValue(false);
        }

        protected override void OnValueFromMessageWindow()
        {
            _document.SearchFriendsText = GetValue(false);
        }
    }

    /// <summary>
    /// The text the user search looks for.
    /// </summary>
    class SearchUsersText : PluginVariableClass
    {
        public const string VariableID = "{DB313B71-0A88-4F06-BF60-E57C869EE9C9}";
        private readonly FacebookDocument _document;

        public SearchUsersText(FacebookDocument document)
            : base(VariableID, Resources.VariableSearchUsersTextName)
        {
            _document = document;
            SetValue(string.Empty, false);
        }

        protected override void OnValueChanged()
        {
            base.OnValueChanged();
            _document.SearchUsersText = GetValue(false);
        }

        protected override void OnValueFromMessageWindow()
        {
            _document.SearchUsersText = GetValue(false);
        }
    }
}
