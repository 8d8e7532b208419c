using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.Variables
{
    /// <summary>
    /// The text of the post being written; SubmitPost posts it.
    /// </summary>
    class NewPostText : PluginVariableClass
    {
        public const string VariableID = "{EAAE4D3F-CF24-4272-9E16-B847851E86B0}";

        public NewPostText()
            : base(VariableID, Resources.VariableNewPostTextName)
        {
            SetValue(string.Empty, false);
        }
    }

    /// <summary>
    /// The text of the status being written; SubmitStatus posts it.
    /// </summary>
    class UpdateStatusText : PluginVariableClass
    {
        public const string VariableID = "{4B228860-367F-4e5f-9C67-C8E194A0B016}";

        public UpdateStatusText()
            : base(VariableID, Resources.UpdateStatusTextName)
        {
            SetValue(string.Empty, false);
        }
    }
}
