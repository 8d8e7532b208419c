/*
 * Runs a contact search whose inputs come from four plugin variables looked up by fixed IDs: the
 * search text, a search key and two list options. They are passed to SearchContacts in that order.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.Commands
{
    public class SearchContactsAction : PluginCommandClass<SkypeDocument>
    {
        public const string CommandID = "{7589767A-B9B1-4F0A-ADBC-EF05A607E903}";

        public SearchContactsAction()
            : base(CommandID,
                   Resources.SearchContactsActionName,
                   Resources.SearchContactsActionDescription,
                   Resources.MainGroupName,
                   Resources.SearchSubGroup)
        {
            HasDialog = false;
        }

        public override void Execute(System.Collections.Generic.List<PluginBase.IProperty> properties)
        {
            // Each value is read when the command runs, so the search uses whatever the variables
            // hold at that moment.
            var searchString = Plugin.GetVariableByID("{8BD17028-B2D2-4707-9E01-A54960BDCC68}").GetValue(true);
            var searchKey = Plugin.GetVariableByID("{F20F820F-2047-422D-984F-2C0C3C536CA6}").GetValue(true);
            var matchesOnlyList = Plugin.GetVariableByID("{04F5B477-8149-4AA8-A90A-5A3476BD71AC}").GetValue(true);
            var onlyOnlineList = Plugin.GetVariableByID("{93383A80-A043-4E35-9016-C812C3B824CA}").GetValue(true);

            Document.SearchContacts(searchString, searchKey, matchesOnlyList, onlyOnlineList);
        }
    }
}
