/*
 * Lets the user keep the list of music folders stored in the application settings, and optionally
 * rebuild the library. The list box is filled from the settings when the dialog is built. Add and
 * remove change only the list box and set a change flag. Only the OK handler writes the settings
 * and starts a reload.
 */
using System.Windows.Forms;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Forms;
using Settings = LanriNia.Communicator.MusicPlayerPlugin.Properties.Settings;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    public partial class MusicPlayerSettingsDialog : OKCancleDialog
    {
        private MusicPlayerDocument _document;
        /// <summary>
        /// Set by add or remove. While it is false, OK neither rewrites the settings nor reloads,
        /// unless the rebuild box is checked.
        /// </summary>
        private bool _changed;

        public MusicPlayerSettingsDialog(MusicPlayerDocument document)
        {
            InitializeComponent();
            _document = document;
            InitDirectoryList();
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            // The folder browser opens at the user's My Music folder each time, not at the last
            // path chosen.
            string pathDefault = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyMusic);
            folderBrowserDialog1.SelectedPath = pathDefault;


            DialogResult result = folderBrowserDialog1.ShowDialog();
            // A cancelled browse, or a folder that is already listed, adds nothing and doesn't
            // mark the list as changed.
            if(result == DialogResult.OK && IsNewDirectory(folderBrowserDialog1.SelectedPath))
            {
                listBox1.Items.Add(folderBrowserDialog1.SelectedPath);
                _changed = true;
            }

        }

        private bool IsNewDirectory(string p)
        {
            foreach (string dir in listBox1.Items)
            {
                // An exact, case-sensitive string match, so the same folder spelled with different
                // case counts as new.
                if(dir.Equals(p))
                {
                    return false;
                }
            }

            return true;
        }

        private void SaveDirectoryList()
        {
            if (_changed)
            {
                // Rebuilds the stored list from the list box, drops folders that no longer exist
                // on disk, and then saves it.
                Settings.Default.MusicDirectories.Clear();
                foreach (string dir in listBox1.Items)
                {
                    System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(dir);
                    if (info.Exists)
                    {
                        Settings.Default.MusicDirectories.Add(dir);
                    }                    
                }
                Settings.Default.Save();
            }
            
        }

        private void InitDirectoryList()
        {
            if (Settings.Default.MusicDirectories != null)
            {
                // FindAndSaveDefaultMusicDirectories runs before the loop, so the list box shows
                // the settings as they are after that call.
                MusicPlayerDocument.FindAndSaveDefaultMusicDirectories();

                foreach (string dir in Settings.Default.MusicDirectories)
                {
                    listBox1.Items.Add(dir);
                }
            }
        }

        private void OK_Click(object sender, System.EventArgs e)
        {
            // The settings are saved before any reload starts. A checked rebuild box reloads with
            // true even if nothing changed. Otherwise a reload with false happens only after an
            // add or remove.
            SaveDirectoryList();

            // Do we have to rebuild
            if (_rebuildChekBox.Checked)
            {
                _document.LoadPlayListNotRunning(true);   
            }
            else if (_changed)
            {
                _document.LoadPlayListNotRunning(false);   
            }
        }



        private void button2_Click(object sender, System.EventArgs e)
        {
            // Nothing happens when no row is selected, because SelectedIndex is then -1.
            if (listBox1.SelectedIndex >= 0)
            {
                listBox1.Items.RemoveAt(listBox1.SelectedIndex);
                _changed = true;
            }
        }
    }
}
