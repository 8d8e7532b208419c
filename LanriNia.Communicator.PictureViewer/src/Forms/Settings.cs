using System;
using System.Windows.Forms;

namespace LanriNia.Communicator.PictureViewer.Forms
{
    /// <summary>
    /// Settings class which manages all allowed paths to images
    /// </summary>
    public partial class Settings : Utilities.Forms.OKCancleDialog
    {

        bool _changed;

        #region Properties

        /// <summary>
        /// Has the settings modified or not
        /// </summary>
        public bool Changed
        {
            get { return _changed; }
        }

        /// <summary>
        /// Returns the list box's live collection, so edits through it show in the dialog.
        /// </summary>
        public System.Windows.Forms.ListBox.ObjectCollection Paths
        {
            get { return _pictureList.Items; }
        }


        #endregion

        /// <summary>
        /// constructor
        /// </summary>
        public Settings()
        {
            InitializeComponent();
            PictureViewerDocument.FindAndSaveDefaultPictureDirs();
            FillList();
        }

        /// <summary>
        /// Fills the list with the watched directories
        /// </summary>
        void FillList()
        {
           foreach (string item in Properties.Settings.Default.WatchDirs)
            {
                _pictureList.Items.Add(item);
            }
        }

        private void _addButton_Click(object sender, EventArgs e)
        {
            /// Opens the dialog in the My Pictures folder
           string rootDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures); ;
           folderBrowserDialog1.SelectedPath = rootDir;

            // Select directory
            DialogResult dialogReturn = folderBrowserDialog1.ShowDialog();

            // Only proceed if the user confirmed the selection
            if (dialogReturn == DialogResult.OK)
            {
                int pos = IsNewDirectory(folderBrowserDialog1.SelectedPath);

                if (pos >= 0)
                {
                    // Count means no overlap, so the path is appended; a smaller index means the
                    // new folder encloses that entry and replaces it.
                    if (pos >= _pictureList.Items.Count)
                        _pictureList.Items.Add(folderBrowserDialog1.SelectedPath);
                    else
                        _pictureList.Items[pos] = folderBrowserDialog1.SelectedPath;
                    
                    _changed = true;
                }
            }

        }


        /// <summary>
        /// Returns -1 if the proposed path contains an existing entry, the index of the first entry
        /// that contains the proposed path, or Count when neither holds. Matching is a
        /// case-sensitive test on whole path segments. Example: with "C:\Pics\A" listed, "C:\Pics" gives 0 and
        /// "C:\Pics\A\B" gives -1.
        /// </summary>
        private int IsNewDirectory(string proposedPath)
        {
            int i = 0;

            foreach(string dir in _pictureList.Items)
            {
                // Empty entries are skipped but still counted, so the returned index stays aligned
                // with Items.
                if(!string.IsNullOrEmpty(dir))
                {
                    if(IsSameOrInside(proposedPath, dir))
                    {
                        return -1;
                    }
                    else if(IsSameOrInside(dir, proposedPath))
                    {
                        return i;
                    }
                }
                i++;
            }
            return i;
        }

        private static bool IsSameOrInside(string path, string root)
        {
            string prefix = root.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            return path == root || path.StartsWith(prefix, StringComparison.Ordinal);
        }
        private void _removeButton_Click(object sender, EventArgs e)
        {
            if (_pictureList.SelectedIndex >= 0)
            {
                _pictureList.Items.RemoveAt(_pictureList.SelectedIndex);
                _changed = true;
            }
        }



        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
