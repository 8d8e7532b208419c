/*
 * Two commands that read text from a plugin variable, send it to FacebookDocument and then empty
 * the variable. SubmitPost passes the text to Document.SubmitPost and does not check a result.
 * SubmitStatus checks the boolean returned by Document.SubmitStatus and, on false, shows the
 * TriedToUpdateStatusWhileViewinigOtherUsersProfile message.
 */
using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.Commands
{
    class SubmitPost : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{B3FE32F2-AC38-44ab-AEB7-0B88C642B391}";

        public SubmitPost() :
            base(CommandId, Resources.CommandSubmitPostName, Resources.CommandSubmitPostDescription, Resources.MainGroupName, Resources.SubWall)
        {
        }

        public override void Execute(System.Collections.Generic.List<IProperty> properties)
        {
            string post = Plugin.GetVariableByID("{EAAE4D3F-CF24-4272-9E16-B847851E86B0}").GetValue(true);
            Document.SubmitPost(post);
            // The variable is emptied whatever Document.SubmitPost did, so the typed text is not
            // kept for another attempt.
            Plugin.GetVariableByID("{EAAE4D3F-CF24-4272-9E16-B847851E86B0}").SetValue(string.Empty, true);
        }
    }

    class SubmitStatus : PluginCommandClass<FacebookDocument>
    {
        public const string CommandId = "{B99CED39-53E4-4f67-A29F-6C41D0992362}";

        public SubmitStatus() :
            base(CommandId, Resources.CommandSubmitStatusName, Resources.CommandSubmitStatusDescription, Resources.MainGroupName, Resources.SubProfile)
        {
        }

        public override void Execute(System.Collections.Generic.List<IProperty> properties)
        {
            string status = Plugin.GetVariableByID("{4B228860-367F-4e5f-9C67-C8E194A0B016}").GetValue(true);
            bool success = Document.SubmitStatus(status);
            // Clearing happens before the success check, so after a failed update the status text
            // is already gone when the message appears.
            Plugin.GetVariableByID("{4B228860-367F-4e5f-9C67-C8E194A0B016}").SetValue(string.Empty, true);

            if (!success)
            {
                PluginUtilities.Displays.CommunicatorMessageBox.Show(Resources.FacebookPluginName,
                                                                     Resources.TriedToUpdateStatusWhileViewinigOtherUsersProfile);
            }
        }
    }
}
