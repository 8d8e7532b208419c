/*
 * Scrolls the text of the message being composed up or down according to the ScrollDirection
 * property. Execute chooses the document's down or up scroll from that property. ShowDialog lets
 * the user pick the direction and stores it as the only property. GetDetails turns the stored
 * value into a direction label.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;

namespace LanriNia.Communicator.Email.Actions
{
    class ScrollNewMessageTextCommand : PluginCommandClass<EmailDocument>
    {
        public new const string CommandID = "{43793C27-54BD-4662-9CE3-643D551ADF0E}";
        public const string ScrollDirectionPropertyName = "ScrollDirection";
        public ScrollNewMessageTextCommand()
            : base(CommandID, Resources.ScrollNewMessageTextCommandName, Resources.ScrollNewMessageTextCommandDescription, Resources.CommandGroupName, Resources.NewMessageCommandSubGroupName)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // Down is the default when the property is absent. Any stored value other than Down
            // scrolls up.
            int scrollDirection = GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);
            if (scrollDirection == (int)ScrollDirection.Down)
            {
                // The document decides the scroll step. No page size is measured here.
                Document.ScrollNewMessageTextDown();
            }
            else
            {
                Document.ScrollNewMessageTextUp();
            }
        }
        public override bool ShowDialog(List<IProperty> properties)
        {
            VerticalScrollDirectionDialog dlg = new VerticalScrollDirectionDialog(Name);

            // The dialog opens on the stored direction, or on Down when none is stored.
            dlg.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // On OK the property list is replaced by the single ScrollDirection entry.
                properties.Clear();
                properties.Add(new PropertyClass(ScrollDirectionPropertyName, ((int)dlg.ScrollDirection).ToString()));
                return true;
            }

            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            // Values other than Down and Up describe as empty, although Execute scrolls up for
            // them.
            switch (GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down))
            {
                case (int)ScrollDirection.Down:
                    return Resources.ScrollDirectionDown;
                case (int)ScrollDirection.Up:
                    return Resources.ScrollDirectionUp;
                default:
                    return String.Empty;
            }
        }
    }
}
