/*
 * A command that sends synthetic mouse button events at the current cursor position, with the kind
 * of click stored as an integer property. ShowDialog reads the stored kind, opens ClickMouseDialog
 * preset to it, and on OK replaces the property list with the chosen kind's integer as text.
 * Execute and GetDetails read that same property and fall back to doubleLeft when it is missing. A
 * startDrag sends only a press and a stopDrag only a release, so the left button stays held
 * between the two.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Logger;
using VSCommunicatorLib;
using LanriNia.Communicator.Utilities.Win32;
using LanriNia.Communicator.Desktop.Properties;
using User = LanriNia.Communicator.Utilities.Win32.User;


namespace LanriNia.Communicator.Desktop
{
	public class ClickMouseCommand : PluginCommandClass<DesktopPlugin>
	{
		public const string ClickTypeProperty = "ClickType";
		/// <summary>
		/// These are flag bits for mouse_event. Every call passes zero for the coordinates and no
		/// move flag, so each event lands wherever the cursor already is.
		/// </summary>
		private const int MouseEventLeftDown = 0x0002;
		private const int MouseEventLeftUp = 0x0004;
		private const int MouseEventRightDown = 0x0008;
		private const int MouseEventRightUp = 0x0010;
		public static string CommandID
		{
			get
			{
				return "{42077B3F-4CAA-4c66-8122-749AB0A11505}";
			}
		}

		/// <summary>
		/// Kinds are saved as their integer values, 0 to 4 in declaration order, so reordering
		/// these members would change what stored commands do.
		/// </summary>
		public enum ClickType
		{
			singleLeft,
			doubleLeft,
			right,
			startDrag,
			stopDrag
		}

		public ClickMouseCommand() :
			base(ClickMouseCommand.CommandID,
			DesktopResources.MouseClickCommandName,
			DesktopResources.MouseClickCommandDescription,
            DesktopResources.DesktopGroupName,
			DesktopResources.MouseSubGroup)
		{
			HasDialog = true;
		}
		public override void  Execute(List<IProperty> properties)
		{
 			 // A stored number outside 0 to 4 casts to an undefined value, reaches the default
 			 // branch and sends no event.
 			 ClickType t = (ClickType)GetPropertyValue(properties, ClickTypeProperty, (int)ClickType.doubleLeft);
 			 switch (t)
 			 {
				 case ClickType.doubleLeft:
					 // A double click is two complete down/up pairs sent back to back, with no
					 // delay between them.
					 User.mouse_event(MouseEventLeftDown, 0, 0, 0, 0);
					 User.mouse_event(MouseEventLeftUp, 0, 0, 0, 0);
					 User.mouse_event(MouseEventLeftDown, 0, 0, 0, 0);
					 User.mouse_event(MouseEventLeftUp, 0, 0, 0, 0);
					 break;
				 case ClickType.singleLeft:
					 User.mouse_event(MouseEventLeftDown, 0, 0, 0, 0);
					 User.mouse_event(MouseEventLeftUp, 0, 0, 0, 0);
					 break;
				 case ClickType.right:
					 User.mouse_event(MouseEventRightDown, 0, 0, 0, 0);
					 User.mouse_event(MouseEventRightUp, 0, 0, 0, 0);
					 break;
				 case ClickType.startDrag:
					 User.mouse_event(MouseEventLeftDown, 0, 0, 0, 0);
					 break;
				 case ClickType.stopDrag:
					 User.mouse_event(MouseEventLeftUp, 0, 0, 0, 0);
					 break;
				 default: break;
			 }

		}
		public override bool ShowDialog(List<IProperty> properties)
		{
			bool returnValue = false;

			ClickMouseCommand.ClickType type = (ClickMouseCommand.ClickType)GetPropertyValue(properties, ClickTypeProperty, (int)ClickMouseCommand.ClickType.doubleLeft);
			ClickMouseDialog dialog = new ClickMouseDialog(type);
			dialog.DialogText = Name;
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				// The list is cleared first so that it ends up holding exactly one ClickType
				// entry.
				properties.Clear();
				properties.Add(new PropertyClass(ClickMouseCommand.ClickTypeProperty, ((int)dialog.ClickType).ToString()));
				returnValue = true;
			}
			return returnValue;
		}
		public override string GetDetails(List<IProperty> properties)
		{
			string returnValue;
			ClickType clickType = (ClickType)GetPropertyValue(properties, ClickTypeProperty, (int)ClickType.doubleLeft);
			switch (clickType)
			{
				case ClickType.doubleLeft:
					returnValue = DesktopResources.LeftDoubleClick;
					break;
				case ClickType.singleLeft:
					returnValue = DesktopResources.LeftSingleClick;
					break;
				case ClickType.right:
					returnValue = DesktopResources.RightClick;
					break;
				case ClickType.startDrag:
					returnValue = DesktopResources.BeginDrag;
					break;
				case ClickType.stopDrag:
					returnValue = DesktopResources.EndDrag;
					break;
				default:
					// An undefined stored value shows this literal text in place of a resource
					// string.
					returnValue = "error";
					break;
			}

			return returnValue;
		}
	}
}
