/*
 * Command that shifts a window up, down, left or right by a number of pixels through Win32 calls.
 * The target is the handle that the hosting application's window tools expose as PreviousActive.
 * ShowDialog stores the direction as its integer value and the distance in a property list, and
 * GetDetails reads them back into a short label. Execute reads the window's rectangle, moves its
 * top-left corner and repositions the window at the same size.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using LanriNia.Communicator.Utilities.Win32;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities.Forms;

using VSCommunicatorLib;
using User = LanriNia.Communicator.Utilities.Win32.User;


namespace LanriNia.Communicator.Desktop
{
	/// <summary>
	/// Summary description for MoveWindowCommand.
	/// </summary>
	public class MoveWindowCommand : PluginCommandClass<DesktopPlugin>
	{
		/// <summary>
		/// Values run from up = 0 to none = 4, and these numbers are what ShowDialog saves.
		/// </summary>
		public enum Direction {up, down, left, right, none};

		public const string DirectionProperty = "direction";
		public const string DistanceProperty = "distance";
		
		/// <summary>
		/// Takes a member name or the stored integer. The default "0" that callers pass when the
		/// property is missing parses to up, not none.
		/// </summary>
		private Direction ParseDirection(string old)
		{
			switch ( old )
			{
				case "up":
					return Direction.up;
				case "down":
					return Direction.down;
				case "left":
					return Direction.left;
				case "right":
					return Direction.right;
				case "none":
					return Direction.none;
			}
			int val;
			if ( int.TryParse(old, out val) )
			{
				return (Direction)val;
			}

			return Direction.none;
		}

		public static string CommandID
		{
			get { return "{15E8FD10-D1A0-457e-94FE-F2B34F8C0F1A}"; }
		}

		public MoveWindowCommand() : base(CommandID,
																 LanriNia.Communicator.Desktop.Properties.DesktopResources.MoveWindowCommandName,
																 LanriNia.Communicator.Desktop.Properties.DesktopResources.MoveWindowCommandDescription,
																 LanriNia.Communicator.Desktop.Properties.DesktopResources.DesktopGroupName,
																 LanriNia.Communicator.Desktop.Properties.DesktopResources.WindowsSubGroup)
		{
			this.HasDialog = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			Direction direction = this.ParseDirection(this.GetPropertyValue(properties, DirectionProperty, "0"));
			int distance = this.GetPropertyValue(properties, DistanceProperty, 100);
			int handle = this.Document.DisplayDocument.Application.Tools.Window.PreviousActive;
			// A zero handle or the none direction skips the move entirely.
			if ( handle != 0 && direction != Direction.none )
			{
				IntPtr window = new IntPtr(handle);
				RECT rect = new RECT();
				User.GetWindowRect(window, ref rect);
				int x = rect.Left;
				int y = rect.Top;
				// For example, Left 200, Top 150 and distance 100 with up gives y = 50. The
				// default branch returns without moving for numeric values that match no member.
				switch ( direction )
				{
					case Direction.up:
						y -= distance;
						break;
					case Direction.down:
						y += distance;
						break;
					case Direction.left:
						x -= distance;
						break;
					case Direction.right:
						x += distance;
						break;
					default:
						return;
				}
				// The window is shown in its normal state before it is positioned.
				User.ShowWindow(window, (int)ShowWindow.ShowNormal);
				// This parses to 4. Width and height come from the rectangle read earlier, so only
				// the position changes.
				uint flags = UInt32.Parse("0004", System.Globalization.NumberStyles.HexNumber);
				User.SetWindowPos(window, new IntPtr(0), x, y, rect.Right-rect.Left, rect.Bottom-rect.Top, (int)flags);
			}
		}

		public override bool ShowDialog(List<IProperty> properties)
		{
			Direction direction = this.ParseDirection(this.GetPropertyValue(properties, DirectionProperty, "0"));
			int distance = this.GetPropertyValue(properties, DistanceProperty, 100);

			MoveWindowDialog dialog = new MoveWindowDialog(direction, distance);
			dialog.DialogText = base.Name;
			DialogResult result = dialog.ShowDialog(); 
			if ( result == DialogResult.OK )
			{
				// The list is cleared before the distance test, so a zero distance after OK
				// returns false with only the direction left in the list.
				properties.Clear();
				properties.Add(new PropertyClass(DirectionProperty, ((int)dialog.Direction).ToString()));
				distance = dialog.Distance;
				if ( distance != 0 )
				{
					properties.Add(new PropertyClass(DistanceProperty, distance.ToString()));
				}
				else
				{
					return false;
				}				            				
				return true;
			}

			return false;
		}

		public override string GetDetails(List<IProperty> properties)
		{
			Direction direction = this.ParseDirection(this.GetPropertyValue(properties, DirectionProperty, "0"));
			int distance = this.GetPropertyValue(properties, DistanceProperty, 100);

			string details = "";
			// For example, up with distance 100 gives the localized Up text followed by " 100",
			// while none or an unknown value gives "error 100".
			switch ( direction )
			{
				case Direction.up:
					details += LanriNia.Communicator.Desktop.Properties.DesktopResources.Up;
					break;
				case Direction.down:
					details += LanriNia.Communicator.Desktop.Properties.DesktopResources.Down;
					break;
				case Direction.left:
					details += LanriNia.Communicator.Desktop.Properties.DesktopResources.Left;
					break;
				case Direction.right:
					details += LanriNia.Communicator.Desktop.Properties.DesktopResources.Right;
					break;
				default:
					details += "error";
					break;
			}
			details += " "+distance.ToString();
			return details;
		}
	}
}
