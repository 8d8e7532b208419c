/*
 * Base for plugin operations whose argument must contain non-whitespace text. It fixes the
 * category and rejection message at construction and plugs a check into PluginOperation.Execute,
 * which runs OnExecute only when validation passes.
 */
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginBase
{
    public abstract class ArgumentNotEmptyPluginOperation : PluginOperation
    {
        private readonly string _emptyArgumentValidationMessage;
        private readonly PluginOperationCategory _category;

        protected ArgumentNotEmptyPluginOperation(string id, string name, string emptyArgumentValidationMessage, PluginOperationCategory category) 
            : base(id, name)
        {
            _emptyArgumentValidationMessage = emptyArgumentValidationMessage;
            _category = category;
        }

        public override PluginOperationCategory Category
        {
            get
            {
                return _category;
            }
        }

        /// <summary>
        /// Null, "" and "   " all fail with the stored message, so OnExecute never sees them; any
        /// other argument passes with an empty message.
        /// </summary>
        protected override bool OnValidateArgument(string argument, out string validationMessage)
        {
            if (string.IsNullOrWhiteSpace(argument))
            {
                validationMessage = _emptyArgumentValidationMessage;
                return false;
            }

            validationMessage = string.Empty;
            return true;
        }
    }
}
