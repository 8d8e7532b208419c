/*
 * Caches one icon image per file extension as a temporary bitmap file and hands out its path.
 * RemoveTempIconFiles deletes those files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.FileChooserPopup
{
	class IconManager
	{
        /// <summary>
        /// Keys are the lower-cased extensions from FileItem.Extension, so ".JPG" and ".jpg" share
        /// one entry. Values are temp file paths.
        /// </summary>
        public static Dictionary<string, string> _iconsMap = new Dictionary<string, string>();

		public IconManager()
		{
		}

        //icon is added in the constructor of File item. so here only extraction + return iconpath
        public static string getIconPath(FileItem file)
        {
            string ext = file.Extension;
            string iconPath;
            // Later files with a cached extension reuse the first file's icon, even if their own
            // associated icon differs.
            if (_iconsMap.TryGetValue(ext, out iconPath))
            {
                return iconPath;
            }
            Icon sampleIcon = System.Drawing.Icon.ExtractAssociatedIcon(file.FilePath);
            Bitmap sampleBitmap = sampleIcon.ToBitmap();
            iconPath = System.IO.Path.GetTempFileName();
            try
            {
                sampleBitmap.Save(iconPath);
                _iconsMap.Add(ext, iconPath);
                return iconPath;
            }
            catch (Exception ex)
            { ExceptionHandler.ShowException(ex); }
            // After a failure nothing is cached, so the next file with that extension tries again
            // with a new temp file.
            return string.Empty;
        }

        public static void RemoveTempIconFiles()
        {
            foreach (KeyValuePair<string,string> pair in _iconsMap)
            {
                // Failed deletes are ignored, and the entries stay in the map.
                try { File.Delete(pair.Value);}
                catch { }
            }
        }
	}
}
