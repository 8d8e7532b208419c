/*
 * A command that moves the application window into a chosen corner of the primary screen's working
 * area and can then run the next-window command with a dock flag. The corner is stored as the
 * enum's integer and the dock choice as bool text. When missing, they default to upper left and no
 * dock. ShowDialog preloads DockCommunicatorDialog and on OK replaces the property list.
 * GetDetails builds a summary from the same two values.
 */
using System.Collections.Generic;
using System.Drawing;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Logger;
using System.Windows.Forms;
using VSCommunicatorLib;
using LanriNia.Communicator.Utilities.Win32;
using LanriNia.Communicator.Desktop.Properties;

namespace LanriNia.Communicator.Desktop
{
	public class DockCommunicatorCommand : PluginCommandClass<DesktopPlugin>
	{
		public const string CornerProperty = "DesktopCorner";
		private const string DOckAfterProperty = "Dock";
		public static string CommandID
		{
			get
			{
				return "{84C9B6CF-51F0-48e3-ADAD-B71D7AFADDBD}";
			}
		}
		/// <summary>
		/// Corners are saved as integers 0 to 3 in this order, so reordering them would change what
		/// stored commands do.
		/// </summary>
		public enum DesktopCorner
		{
			UpperLeft,
			UpperRight,
			LowerLeft,
			LowerRight
		}
		public DockCommunicatorCommand() : 
			base(DockCommunicatorCommand.CommandID, 
			DesktopResources.DockCommunicator, 
			DesktopResources.DockCommunicatorDescription,
            DesktopResources.DesktopGroupName,
            DesktopResources.WindowsSubGroup)
		{
			HasDialog = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			Window newWindow = Document.DisplayDocument.Application.Tools.Window;
			
			// The working area excludes the taskbar. Only the primary screen is used, whichever
			// monitor the window is on.
			Rectangle workingRectangle = Screen.PrimaryScreen.WorkingArea;
			// Any value other than the first three named corners, including an undefined number,
			// falls through to the lower right branch.
			DesktopCorner which = (DesktopCorner)GetPropertyValue(properties, CornerProperty, (int)DesktopCorner.UpperLeft);
			if (which == DesktopCorner.UpperLeft)
			{
				//upper left corner
				newWindow.Left = workingRectangle.Left;				
				newWindow.Top = workingRectangle.Top;
			}
			else if (which == DesktopCorner.UpperRight)
			{
				//upper right corner
				newWindow.Left = workingRectangle.Right - newWindow.Width;
				// Right alignment subtracts the window's width so that its right edge meets the
				// area's right edge.
				newWindow.Top = workingRectangle.Top;
			}
			else if (which == DesktopCorner.LowerLeft)
			{
				//lower left corner
				newWindow.Left = workingRectangle.Left;
				newWindow.Top = workingRectangle.Bottom - newWindow.Height;
			}
			else
			{
				//lower right corner
				newWindow.Left = workingRectangle.Right - newWindow.Width;
				// With a working area of 0,0 to 1920,1040 and an 800 by 600 window, Left becomes
				// 1920 - 800 = 1120 and Top becomes 1040 - 600 = 440.
				newWindow.Top = workingRectangle.Bottom - newWindow.Height;
			}

			// Docking runs only after the window has been moved.
			bool shouldDock = GetPropertyValue(properties, DOckAfterProperty, false);
			if (shouldDock)
			{
				//call dock window command
				List<IProperty> dockProperties = new List<IProperty>();
				// The next-window command is looked up by its id and run with a single DockWindow
				// property set to "True".
				dockProperties.Add(new PropertyClass("DockWindow", true.ToString()));
				Document.GetCommandByID(NextWindowCommand.CommandID).Execute(dockProperties);
			}

		}
		public override bool ShowDialog(List<IProperty> properties)
		{
			bool returnValue = false;
			DockCommunicatorDialog dialog = new DockCommunicatorDialog();
			dialog.DialogText = Name;
			dialog.DesktopCorner = (DesktopCorner)GetPropertyValue(properties, CornerProperty, (int)DesktopCorner.UpperLeft);
			// Only a stored true is copied into the dialog, so otherwise the dialog keeps its own
			// default.
			if (GetPropertyValue(properties, DOckAfterProperty, false))
				dialog.DockAfter = true;

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				// The list is cleared so that only the corner and dock entries remain.
				properties.Clear();
				properties.Add(new PropertyClass(CornerProperty, ((int)dialog.DesktopCorner).ToString()));
				properties.Add(new PropertyClass(DOckAfterProperty, dialog.DockAfter.ToString()));
				returnValue = true;
			}
			return returnValue;
		}
		public override string GetDetails(List<IProperty> properties)
		{
			DesktopCorner which = (DesktopCorner)GetPropertyValue(properties, CornerProperty, (int)DesktopCorner.UpperLeft);
			string result;
			if (which == DesktopCorner.UpperLeft)
			{
				result = DesktopResources.UpperLeftCorner;
			}
			else if (which == DesktopCorner.UpperRight)
			{
				result = DesktopResources.UpperRightCorner;
			}
			else if (which == DesktopCorner.LowerLeft)
			{
				result = DesktopResources.LowerLeftCorner;
			}
			else
			{
				// As in Execute, any value outside the first three corners is described as lower
				// right.
				result = DesktopResources.LowerRightCorner;
			}
			// The dock note is appended after the corner text, separated by a comma.
			if (GetPropertyValue(properties, DOckAfterProperty, false))
			{
				result += ", " + DesktopResources.DockActivatedWindow;
			}

			return result;
		}

	}
}
