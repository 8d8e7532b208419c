/*
 * Holds one plugin entry as an assembly path and a class name, both starting as empty strings, and
 * derives a short display name from them for showing to the user.
 */
using System;

namespace LanriNia.Communicator.PluginHandler
{
    public class AvailablePlugin
    {
        public AvailablePlugin()
        {
            _assemblyPath = String.Empty;
            _className = String.Empty;
        }

        #region Public Properties

        public string ClassName
        {
            get
            {
                return _className;
            }
            set
            {
                _className = value;
            }
        }

        public string AssemblyPath
        {
            get
            {
                return _assemblyPath;
            }
            set
            {
                _assemblyPath = value;
            }
        }

        /// <summary>
        /// Example: "C:\x\LanriNia.Communicator.Foo.dll" gives "Foo". The text is cut from the
        /// prefix onward, 22 characters are dropped, and then everything from ".dll" on is removed.
        /// Both matches are case-sensitive, so a path lacking the exact prefix falls back to
        /// ClassName, and ".DLL" is kept. AssemblyPath must not be null here, because Contains is
        /// called on it.
        /// </summary>
        public string ShortName
        {
            get
            {
                string shortName = String.Empty;
                if (_assemblyPath.Contains("LanriNia.Communicator"))
                {
                    int index = _assemblyPath.IndexOf("LanriNia.Communicator");
                    if (index > -1)
                    {
                        shortName = _assemblyPath.Substring(index);
                    }
                    if (shortName.Length > 22)
                    {
                        // Drops the first 22 characters of the text that starts at the prefix,
                        // which is the prefix text and one more character.
                        shortName = shortName.Remove(0, 22);
                    }
                    index = shortName.IndexOf(".dll");
                    if (index > -1)
                    {
                        shortName = shortName.Remove(index);
                    }
                }
                else
                {
                    shortName = _className;
                }
                return shortName;
            }
        }

        #endregion
        private string _assemblyPath;
        private string _className;
    }
}
