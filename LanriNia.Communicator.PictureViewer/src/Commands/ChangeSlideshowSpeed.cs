/*
 * Changes the viewer's slideshow delay by setting it outright, lengthening it or shortening it.
 * Two properties hold the setting: Type, the integer of ChangeSlideshowSpeedType, and Value, a
 * whole number of seconds. ShowDialog writes both, Execute hands the seconds to the viewer as
 * milliseconds, and GetDetails builds a summary of the form label, seconds and the seconds
 * abbreviation, such as the exact-change label followed by 5. Both readers fall back to defaults
 * when a property is missing.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Commands.Dialogs;
using System.Windows.Forms;

namespace LanriNia.Communicator.PictureViewer.Commands
{
	public class ChangeSlideshowSpeed : PluginCommandClass<PictureViewerDocument>
	{
		

		public const string CommandID = "{91367ECB-7DA8-4e58-9802-8D67DA85858E}";
		public const string ChangeTypePropertyName = "Type";
		public const string ValuePropertyName = "Value";

	

		public ChangeSlideshowSpeed()
			:
			base(
				CommandID,
				Properties.Resources.CommandChangeSlideshowSpeedName,
				Properties.Resources.CommandChangeSlideshowSpeedDescription,
                Properties.Resources.PluginName,
				Properties.Resources.PictureViewerSlideshowSubGroup)
		{
			// Marks the command as configured through ShowDialog.
			this.HasDialog = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			ChangeSlideshowSpeedType type = GetChangeType(properties);
			switch (type)
			{
				case ChangeSlideshowSpeedType.exact:
					// Seconds become milliseconds by multiplying by 1000; for example Value 3
					// gives SetDelay(3000).
					Document.PictureLibrary.Viewer.SetDelay(GetSeconds(properties) * 1000);
					break;

				case ChangeSlideshowSpeedType.slower:
					Document.PictureLibrary.Viewer.SlowDown(GetSeconds(properties) * 1000);
					break;

				case ChangeSlideshowSpeedType.faster:
					Document.PictureLibrary.Viewer.SpeedUp(GetSeconds(properties) * 1000);
					break;

				// An unknown type leaves the slideshow speed unchanged.
				default:
					break;
			}
		}



		public override string GetDetails(List<IProperty> properties)
		{
			ChangeSlideshowSpeedType type = GetChangeType(properties);
			switch (type)
			{
				case ChangeSlideshowSpeedType.exact:
					return Properties.Resources.SlideshowSpeedChangeExact + " " +
						GetSeconds(properties).ToString() + " " +
						Properties.Resources.SecondShortcut;

				case ChangeSlideshowSpeedType.slower:
					return Properties.Resources.SlideshowSpeedChangeSlowDown + " " +
						GetSeconds(properties).ToString() + " " +
						Properties.Resources.SecondShortcut;

				case ChangeSlideshowSpeedType.faster:
					return Properties.Resources.SlideshowSpeedChangeSpeedUp + " " +
						GetSeconds(properties).ToString() + " " +
						Properties.Resources.SecondShortcut;

				default:
					// An unknown type shows the literal text error instead of a speed.
					return "error";
			}
		}

		public override bool ShowDialog(List<IProperty> properties)
		{
			ChangeSlideshowSpeedDialog dlg = new ChangeSlideshowSpeedDialog(
				Name,
				GetSeconds(properties),
				GetChangeType(properties));

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// Clearing first keeps exactly one Type and one Value entry, replacing any earlier
				// setting.
				properties.Clear();
				ChangeSlideshowSpeedType type = dlg.ChangeType;
				properties.Add(new PropertyClass(
					ChangeTypePropertyName,
					((int)type).ToString()));

				properties.Add(new PropertyClass(
					ValuePropertyName,
					dlg.SecondsNum.ToString()));


				return true;
			}
			return false;
		}

		private ChangeSlideshowSpeedType GetChangeType(List<IProperty> properties)
		{
			// A missing type falls back to ChangeSlideshowSpeedType.slower.
			return (ChangeSlideshowSpeedType)GetPropertyValue(properties, ChangeTypePropertyName, (int)ChangeSlideshowSpeedType.slower);
		}

		private int GetSeconds(List<IProperty> properties)
		{
			// A missing Value gives 3 seconds; with the slower default for Type, an unconfigured
			// command calls SlowDown(3000).
			return GetPropertyValue(properties, ValuePropertyName, 3);
		}
		
	}
}
