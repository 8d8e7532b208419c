/*
 * Scrolls the body text of the selected message up or down according to the ScrollDirection
 * property. Execute calls the document's down or up scroll. ShowDialog lets the user choose the
 * direction and keeps it as the only property. GetDetails maps the stored value to a resource
 * label.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;

namespace LanriNia.Communicator.Email.Actions
{
    class ScrollSelectedMessageTextCommand : PluginCommandClass<EmailDocument>
    {
        public new const string CommandID = "{68F16CA5-0EA6-47a8-9D4F-42E4A6921A56}";
        public const string ScrollDirectionPropertyName = "ScrollDirection";
        public ScrollSelectedMessageTextCommand()
            : base(CommandID, Resources.ScrollSelectedMessageTextCommandName, Resources.ScrollSelectedMessageTextCommandDescription, Resources.CommandGroupName, Resources.SelectedMessageCommandSubGroupName)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // Down is the default when the property is absent. Every other value takes the up
            // branch.
            int scrollDirection = GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);
            if (scrollDirection == (int)ScrollDirection.Down)
            {
                // The step size is left to the document. Nothing on the display page is measured.
                Document.ScrollSelectedMessageTextDown();
            }
            else
            {
                Document.ScrollSelectedMessageTextUp();
            }
        }
        public override bool ShowDialog(List<IProperty> properties)
        {
            VerticalScrollDirectionDialog dlg = new VerticalScrollDirectionDialog(Name);

            // The dialog opens on the stored direction, or on Down when none is stored.
            dlg.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // On OK the list is cleared so that it holds only the chosen direction. On cancel
                // false is returned and the list is unchanged.
                properties.Clear();
                properties.Add(new PropertyClass(ScrollDirectionPropertyName, ((int)dlg.ScrollDirection).ToString()));
                return true;
            }

            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            // Unknown values get an empty description here, while Execute still scrolls up for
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
