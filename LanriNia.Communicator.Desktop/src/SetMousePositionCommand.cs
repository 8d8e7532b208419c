/*
 * A plugin command that moves the mouse cursor either to the centre of the primary monitor or to a
 * stored point. The MoveType property holds a SetMousePositionDialog.MoveType as an int and picks
 * the mode. Height and Width hold the y and x coordinates. ShowDialog writes these from
 * SetMousePositionDialog, Execute passes them to User.SetCursorPos, and GetDetails builds a
 * summary from them.
 */
using System.Windows.Forms;
using System.Collections.Generic;

using LanriNia.Communicator.Desktop.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities.Win32;



namespace LanriNia.Communicator.Desktop
{
	[PluginCommandDescription]
	internal class SetMousePositionCommand: PluginCommandClass<DesktopPlugin>
	{		
		private static string CommandID
		{
			get
			{
				return "{623224EB-3897-47ac-80A8-85C969B28713}";
			}
		}

		/// <summary>
		/// Height stores the vertical (y) coordinate and Width the horizontal (x) one.
		/// </summary>
		private const string HeightProperty = "Height";
		private const string WidthProperty = "Width";
		private const string MoveTypeProperty ="MoveType";

		/// <summary>
		/// Constructor
		/// </summary>
		public SetMousePositionCommand(): base(CommandID, 
			DesktopResources.SetMousePositionActionName, DesktopResources.SetMousePositionActionDescription,
			DesktopResources.DesktopGroupName, DesktopResources.MouseSubGroup)
		{			
			HasDialog = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			// A missing MoveType means MoveToMiddleOfScreen. Any other value takes the
			// stored-coordinates branch.
			SetMousePositionDialog.MoveType type = (SetMousePositionDialog.MoveType) GetPropertyValue(properties, MoveTypeProperty, (int) SetMousePositionDialog.MoveType.MoveToMiddleOfScreen);
			if(type == SetMousePositionDialog.MoveType.MoveToMiddleOfScreen)
			{
				int height = SystemInformation.PrimaryMonitorSize.Height;
				int width = SystemInformation.PrimaryMonitorSize.Width;
				// A zero-sized monitor skips the move. A 1920×1080 monitor gives the point (960,
				// 540).
				if(height !=0 && width != 0)
				{
					int x = width/2;
					int y = height/2;
					User.SetCursorPos(x, y);
				}
			}
			else
			{
				// Missing coordinates default to 500 each.
				int y = GetPropertyValue(properties, HeightProperty, 500);
				int x = GetPropertyValue(properties, WidthProperty, 500);
				User.SetCursorPos(x, y);
			}
		}

		public override bool ShowDialog(List<IProperty> properties)
		{
			SetMousePositionDialog dlg = new SetMousePositionDialog();
			dlg.DialogText = Name;
			dlg.MovePointerType = (SetMousePositionDialog.MoveType)GetPropertyValue(properties, MoveTypeProperty, (int)SetMousePositionDialog.MoveType.MoveToMiddleOfScreen);
			dlg.Vertical = GetPropertyValue(properties, HeightProperty, 500);
			dlg.Horizontal = GetPropertyValue(properties, WidthProperty, 500);
			if(dlg.ShowDialog() == DialogResult.OK)
			{
				// Cleared first. Coordinates are added only for MoveToPosition, so a centre move
				// stores just MoveType and later reads fall back to 500.
				properties.Clear();
				SetMousePositionDialog.MoveType mvType = dlg.MovePointerType;
				properties.Add(new PropertyClass(MoveTypeProperty, ((int)dlg.MovePointerType).ToString()));
				if(mvType == SetMousePositionDialog.MoveType.MoveToPosition)
				{
					properties.Add(new PropertyClass(HeightProperty, dlg.Vertical.ToString()));                     
					properties.Add(new PropertyClass(WidthProperty, dlg.Horizontal.ToString()));
				}
				return true;
			}
			return false;
		}

		public override string GetDetails(List<IProperty> properties)
		{
			SetMousePositionDialog.MoveType type = (SetMousePositionDialog.MoveType) GetPropertyValue(properties, MoveTypeProperty, (int) SetMousePositionDialog.MoveType.MoveToMiddleOfScreen);

			if(type == SetMousePositionDialog.MoveType.MoveToMiddleOfScreen)
			{
				return DesktopResources.MoveToMiddleOfScreen;
			}
			int height = GetPropertyValue(properties, HeightProperty, 500);
			int width = GetPropertyValue(properties, WidthProperty, 500);			
			// Width comes first, so the summary ends in "x;y", for example "300;200".
			return DesktopResources.MoveTo + " " + width.ToString() + ";" + height.ToString();
		}
	}
}
