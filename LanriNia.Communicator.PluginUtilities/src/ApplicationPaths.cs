/*
 * Provides one lazily created shared object that knows this program's folder under the
 * machine-wide application data folder. Reading that path makes sure the folder exists on disk.
 */
using System;
using System.IO;

namespace LanriNia.Communicator.PluginUtilities
{
    public class ApplicationPaths
    {
        /// <summary>
        /// Built once per instance from the common application data folder plus a fixed three-level
        /// subfolder. The folder may not exist yet at this point.
        /// </summary>
        private string _commonApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Tobii\\Communicator\\5";
        private static ApplicationPaths _instance;

        public static ApplicationPaths Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ApplicationPaths();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Checks on every read and creates the folder, with any missing parent folders, when it is
        /// absent. Callers can write into the returned path at once.
        /// </summary>
        public string CommonApplicationData
        {
            get
            {
                if (!Directory.Exists(_commonApplicationData))
                {
                    Directory.CreateDirectory(_commonApplicationData);
                }
                return _commonApplicationData;
            }
        }
    }
}
