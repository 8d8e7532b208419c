/*
 * Command that moves the mouse pointer by an offset computed from one of eight compass directions
 * and a distance, and can repeat the move. Its settings are kept in a property list under three
 * keys. ShowDialog fills that list from MoveMouseDialog, GetDetails turns it into a short summary,
 * and Execute turns direction and distance into x and y offsets. Execute passes those offsets to a
 * DoContiuouslyDialog that is kept for the life of the command. Directions are stored as their
 * integer values and read back through ParseDirection.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;

using VSCommunicatorLib;


namespace LanriNia.Communicator.Desktop
{
	/// <summary>
	/// Summary description for MoveMouseCommand.
	/// </summary>
	public class MoveMouseCommand : PluginCommandClass<DesktopPlugin>
	{
		public const string DirectionProperty = "Direction";
		public const string DistanceProperty = "Distance";
		private const string ContinuouslyProperty = "Continuously";
		/// <summary>
		/// Members run counterclockwise from east, and Execute relies on that order because each
		/// step after E adds 45 degrees to the angle.
		/// </summary>
		public enum Direction{none, E, EN, N, NW, W, WS, S, SE};

		private DoContiuouslyDialog _continuouslyDialog;
		
		/// <summary>
		/// Accepts either a member name or the integer form that ShowDialog stores, so "3" gives N,
		/// and text that is neither gives none.
		/// </summary>
		private Direction ParseDirection(string old)
		{
			switch ( old )
			{
				case "none":
					return Direction.none;
				case "E":
					return Direction.E;
				case "EN":
					return Direction.EN;
				case "N":
					return Direction.N;
				case "NW":
					return Direction.NW;
				case "W":
					return Direction.W;
				case "WS":
					return Direction.WS;
				case "S":
					return Direction.S;
				case "SE":
					return Direction.SE;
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
			get { return "{697234DE-198C-4975-81E7-DBF4A9B9E7F1}"; }
		}

		public MoveMouseCommand() : base(CommandID,
																			LanriNia.Communicator.Desktop.Properties.DesktopResources.MouseMoveCommandName,
																			LanriNia.Communicator.Desktop.Properties.DesktopResources.MouseMoveCommandDescription, 
																			LanriNia.Communicator.Desktop.Properties.DesktopResources.DesktopGroupName,
																 			LanriNia.Communicator.Desktop.Properties.DesktopResources.MouseSubGroup)
		{
			this.HasDialog = true;
		}		

		public override void Execute(List<IProperty> properties)
		{
			// The dialog is created on the first run and reused on every later run.
			if ( this._continuouslyDialog == null )
			{
				this._continuouslyDialog = new DoContiuouslyDialog();
			}
			
			Direction dir = this.ParseDirection(this.GetPropertyValue(properties, DirectionProperty, "0"));
			int distance = this.GetPropertyValue(properties, DistanceProperty, 5);
			bool continuously = this.GetPropertyValue(properties, ContinuouslyProperty, false);
			
			// The angle is (value-1)*45 degrees and the casts truncate toward zero. EN (2) with
			// distance 5 gives 5*cos 45° = 3.53, so x = 3 and y = -3. The sign of y is flipped
			// because screen y grows downward, so N (3) with distance 5 gives x = 0 and y = -5.
			int x = (int)(distance*Math.Cos(((int)dir-1)*Math.PI/4d));
			int y = -1*(int)(distance*Math.Sin(((int)dir-1)*Math.PI/4d));
			this._continuouslyDialog.StartMoveMouse(x, y, continuously);
		}

		public override bool ShowDialog(List<IProperty> properties)
		{
			Direction dir = this.ParseDirection(this.GetPropertyValue(properties, DirectionProperty, "0"));
			int distance = this.GetPropertyValue(properties, DistanceProperty, 5);
			bool continuously = this.GetPropertyValue(properties, ContinuouslyProperty, false);

			MoveMouseDialog dialog = new MoveMouseDialog(dir, distance, continuously);
			dialog.DialogText = base.Name;
			DialogResult result = dialog.ShowDialog(); 
			if ( result == DialogResult.OK )
			{
				// The list is cleared before the distance check, so an OK that then returns false
				// leaves the list empty.
				properties.Clear();
				if ( dialog.Distance == 0 )
					return false;
				// Direction is saved as its number, so NW is stored as "4", and Continuously is
				// saved with bool.ToString().
				properties.Add(new PropertyClass(DirectionProperty, ((int)dialog.Direction).ToString()));
				properties.Add(new PropertyClass(DistanceProperty, dialog.Distance.ToString()));
				properties.Add(new PropertyClass(ContinuouslyProperty, dialog.Continuously.ToString()));
				            				
				return true;
			}

			return false;
		}

		public override string GetDetails(List<IProperty> properties)
		{
			Direction dir = this.ParseDirection(this.GetPropertyValue(properties, DirectionProperty, "0"));
			int distance = this.GetPropertyValue(properties, DistanceProperty, 5);
			bool continuously = this.GetPropertyValue(properties, ContinuouslyProperty, false);

			string details = "";
			// Names are shown with north or south first, so EN appears as "NE" and WS as "SW". A
			// value that matches no member adds nothing before the distance. For example, N with
			// distance 5 and continuous on gives "N 5 (" followed by the resource text and ")".
			switch ( dir )
			{
				case Direction.none:
					details += "error ";
					break;
				case Direction.E:
					details += "E ";
					break;
				case Direction.EN:
					details += "NE ";
					break;
				case Direction.N:
					details += "N ";
					break;
				case Direction.NW:
					details += "NW ";
					break;
				case Direction.W:
					details += "W ";
					break;
				case Direction.WS:
					details += "SW ";
					break;
				case Direction.S:
					details += "S ";
					break;
				case Direction.SE:
					details += "SE ";
					break;
			}
			details += distance.ToString();
			if ( continuously )
			{
				details += " ("+LanriNia.Communicator.Desktop.Properties.DesktopResources.Contiuously+")";
			}
			return details;
		}
	}
}
