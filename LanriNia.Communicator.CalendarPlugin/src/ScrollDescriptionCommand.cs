/*
 * Scrolls the text of the selected appointment's description button up or down by most of that
 * button's height. Execute reads the direction from the ScrollDirection property and moves the
 * offset kept by the appointment handler's description scroll handler. It then refreshes every
 * button of the description type so that the new offset is drawn. The step size comes from the
 * button height that the description button records each time it is updated. ShowDialog and
 * GetDetails edit and display the stored direction.
 */
using System;
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginUtilities.Forms;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.CalendarPlugin.Dialogs;

using VSCommunicatorLib;

namespace LanriNia.Communicator.CalendarPlugin
{
	/// <summary>
	/// Changes the scroll direction of the SelectedAppointmentDescriptionButton-button
	/// </summary>
	internal class ScrollDescriptionCommand : PluginCommandClass<CalendarDocument>
	{
		public const string PropertyScrollDirection = "ScrollDirection";
		public const string CommandID               = "{8C46CC41-F1CB-42b5-A052-FC574E46F3A5}";

		/// <summary>
		/// Initializes a new instance of the ScrollDescriptionCommand class.
		/// </summary>
		public ScrollDescriptionCommand()
			: base(CommandID, Resources.ScrollDescriptionButtonContentCommandName, Resources.ScrollDescriptionButtonContentCommandInfo, Resources.PluginName, Resources.SelectedAppointmentsSubGroup)
		{
			HasDialog           = true;
			ButtonOnlyCommand   = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			DisplayDocument disp = Document.DisplayDocument;

			// The direction is stored as the integer value of ScrollDirection. A missing property
			// means Down.
			int scrollDirection        = GetPropertyValue(properties, PropertyScrollDirection, (int)ScrollDirection.Down);
			AppointmentDescriptionScrollHandler scrollHandler = Document.AppointmentHandler.DescriptionScrollHandler;
			// The step is 90% of the last recorded button height, so a tenth of the previous view
			// stays on screen. A height of 200 gives a step of 180, and the cast drops any
			// fraction, so a height of 45 gives 40.
			int toScroll        = (int)(scrollHandler.LastSelectedDescriptionContentObjectHeight * 0.9);

			// Down increases the offset. Any other stored value decreases it, scrolling up.
			if(scrollDirection == (int)ScrollDirection.Down)
			{
				scrollHandler.SelectedDescriptionContentOffset += toScroll;
			}
			else
			{
				scrollHandler.SelectedDescriptionContentOffset -= toScroll;
			}

			// The description button applies the offset only when it is updated, so without this
			// refresh the change would not reach the display.
			disp.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(SelectedAppointmentDescriptionButton.ButtonTypeID);
		}

		public override bool ShowDialog(List<IProperty> properties)
		{
			VerticalScrollDirectionDialog dialog = new VerticalScrollDirectionDialog(Name);
			// If the stored value cannot be read or cast, the error is shown and the dialog still
			// opens with its own default direction.
			try
			{
				dialog.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, PropertyScrollDirection, (int)ScrollDirection.Down);
			}
			catch(Exception exp)
			{
				ExceptionHandler.ShowException(exp);
			}

			if(dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// On OK the property list is replaced by one entry holding the chosen direction as
				// an integer string. On cancel it is left unchanged.
				properties.Clear();
				properties.Add(new PropertyClass(PropertyScrollDirection, ((int)dialog.ScrollDirection).ToString()));
				return true;
			}
			return false;
		}

		public override string GetDetails(List<IProperty> properties)
		{
			ScrollDirection direction = (ScrollDirection)GetPropertyValue(properties, PropertyScrollDirection, (int)ScrollDirection.Down);
			
			switch(direction)
			{
				case ScrollDirection.Down:
					return Resources.Down;
				case ScrollDirection.Up:
					return Resources.Up;
			}
			// A value that is neither Down nor Up gives an empty detail text.
			return string.Empty;
		}
	}
}
