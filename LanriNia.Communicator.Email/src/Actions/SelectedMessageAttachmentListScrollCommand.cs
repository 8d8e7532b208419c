/*
 * Scrolls the attachment list of the selected message up or down. The direction is saved as an
 * integer under "ScrollDirection", and Down is the fallback whenever it is absent. Execute first
 * counts how many attachment list buttons the active display page holds. It then passes that count
 * to the matching scroll method on the email document. ShowDialog edits the direction, and
 * GetDetails reports it as localized text.
 */
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.PluginUtilities.Forms;

namespace LanriNia.Communicator.Email.Actions
{
	class SelectedMessageAttachmentListScrollCommand : PluginCommandClass<EmailDocument>
	{
		public const string CommandID = "{2F212060-905D-4f70-9A2C-A2A288409C17}";

		public const string ScrollDirectionPropertyName = "ScrollDirection";

		public SelectedMessageAttachmentListScrollCommand() : base(
			CommandID,
			Resources.SelectedMessageAttachmentListScrollCommandName,
			Resources.SelectedMessageAttachmentListScrollCommandDescription,
			Resources.CommandGroupName,
			Resources.SelectedMessageCommandSubGroupName)
		{
			HasDialog = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			// With no display document, display or active page there are no buttons to measure, so
			// the command does nothing.
			if (Plugin.DisplayDocument == null || Plugin.DisplayDocument.Display == null || Plugin.DisplayDocument.Display.ActivePage == null)
			{
				return;
			}

			string buttonTypeID = ButtonTypes.SelectedMessage.SelectedMessageAttachmentListButtonType.ButtonTypeID;

			// The highest list index is zero-based, so adding one gives the button count. For
			// example, attachment buttons indexed 0 to 3 give 4.
			int buttonsEnabledAmount = Plugin.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(buttonTypeID) + 1;

			int direction = GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);

			// Only Down scrolls downward; every other stored value scrolls up.
			if (direction == (int)ScrollDirection.Down)
			{
				Document.ScrollSelectedMessageAttachmentDown(buttonsEnabledAmount);
			}
			else
			{
				Document.ScrollSelectedMessageAttachmentUp(buttonsEnabledAmount);
			}
		}

		public override bool ShowDialog(List<IProperty> properties)
		{
			VerticalScrollDirectionDialog dialog = new VerticalScrollDirectionDialog(Name);
			dialog.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);
			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// The list is cleared so only the single "ScrollDirection" entry remains after OK.
				properties.Clear();
				properties.Add(new PropertyClass(ScrollDirectionPropertyName, ((int)dialog.ScrollDirection).ToString()));
				return true;
			}
			return false;
		}

		public override string GetDetails(List<IProperty> properties)
		{
			ScrollDirection direction = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);
			switch (direction)
			{
				case ScrollDirection.Down:
					return Resources.ScrollDirectionDown;
				case ScrollDirection.Up:
					return Resources.ScrollDirectionUp;
				// Values other than Down and Up produce empty details.
				default:
					return string.Empty;
			}
		}
	}
}
