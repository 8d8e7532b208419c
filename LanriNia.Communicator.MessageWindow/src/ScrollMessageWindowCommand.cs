/*
 * Configures and runs a page scroll of the message window. ShowDialog loads the saved direction
 * into a dialog and, on OK, replaces the property list with one ScrollDirection entry holding the
 * enum's integer value as text. Execute and GetDetails read that same entry back through the int
 * overload of GetPropertyValue, with PageDown as the default when the entry is missing. Execute
 * passes the direction to the document's message window helper, and GetDetails turns it into a
 * short resource label.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginBase;
using System.Windows.Forms;
using LanriNia.Communicator.MessageWindow.Dialogs;
using LanriNia.Communicator.MessageWindow.Properties;

namespace LanriNia.Communicator.MessageWindow
{
    internal class ScrollMessageWindowCommand : PluginCommandClass<MessageWindowPlugin>
    {
        public const string CommandID = "{FE493FA1-3943-403c-A287-0AC6624F3DD7}";
        public const string PropertyScrollDirection = "ScrollDirection";

        public ScrollMessageWindowCommand()
            : base(CommandID,
                MessageWindowResource.ScrollMessageWindowCommandName,
                MessageWindowResource.ScrollMessageWindowCommandInfo,
                MessageWindowResource.MessageWindowGroupName,
                MessageWindowResource.NavigateMessageWindowSubGroupe)
        {
            // Marks the command as configurable, so its one property is set through ShowDialog
            // below.
            base.HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // The direction is stored as an int and cast to the enum; PageDown is the default when
            // nothing is stored.
            MessageWindosScrollDirection scrollDirection =(MessageWindosScrollDirection)GetPropertyValue(properties, PropertyScrollDirection, (int)MessageWindosScrollDirection.PageDown);
            // The scroll itself is done by the helper; this class only chooses the direction.
            Document.MessageWindowHelper.Scroll(scrollDirection);
        }
        public override bool ShowDialog(List<IProperty> properties)
        {
            ScrollMessageWindowCommandDialog dialog = new ScrollMessageWindowCommandDialog();
            dialog.DialogText = Name;
            // The dialog opens on the saved direction, or on PageDown if none is saved.
            dialog.ScrollDirection = (MessageWindosScrollDirection)GetPropertyValue(properties, PropertyScrollDirection, (int)MessageWindosScrollDirection.PageDown);
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            // Clearing first leaves the list with exactly one ScrollDirection entry; otherwise
            // each confirmed dialog would add another duplicate key.
            properties.Clear();
            // The value is stored as the enum's integer in string form, the same form the
            // int-typed reads in Execute and GetDetails expect.
            properties.Add(new PropertyClass(PropertyScrollDirection, ((int)dialog.ScrollDirection).ToString()));
            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            MessageWindosScrollDirection scrollDirection = (MessageWindosScrollDirection)GetPropertyValue(properties, PropertyScrollDirection, (int)MessageWindosScrollDirection.PageDown);
            // The label stays empty for any stored integer that matches neither PageUp nor
            // PageDown.
            string details = string.Empty;
            switch (scrollDirection)
            {
                case MessageWindosScrollDirection.PageUp:
                    details = MessageWindowResource.ScrollUp;
                    break;

                case MessageWindosScrollDirection.PageDown:
                    details = MessageWindowResource.ScrollDown;
                    break;
            }

            return details;
        }

    }
}
