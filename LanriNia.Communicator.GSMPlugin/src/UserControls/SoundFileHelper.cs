/*
 * Shows a WAV open-file dialog and, if the user confirms, writes the chosen path back through the
 * ref parameter.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.GSMPlugin.Properties;

namespace LanriNia.Communicator.GSMPlugin.UserControls
{
	internal class SoundFileHelper
	{
		public static void BrowseForSoundFile(ref string fileName, string title, string defaultInitialDirectory)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = Resources.FILE_FILTER_WAV;
			openFileDialog.Title = title;

			// An existing path preselects that file; only an empty one falls back to the default
			// start folder.
			if (fileName != String.Empty)
			{
				openFileDialog.FileName = fileName;
			}
			else
			{
				openFileDialog.InitialDirectory = defaultInitialDirectory;
			}

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				fileName = openFileDialog.FileName;
			}
		}
	}
}
