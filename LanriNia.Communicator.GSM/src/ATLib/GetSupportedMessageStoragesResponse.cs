/*
 * Reads three lists of storage names from a +CPMS: test reply and reports, for each list, whether
 * it contains MT, ME or SM. The three arrays start empty, so every flag property returns false
 * before Parse. Parse replaces each array as a whole rather than adding to it.
 */
using System;

namespace LanriNia.Communicator.GSM.ATLib
{
    internal class GetSupportedMessageStoragesResponse : ATResponse
    {
        private string[] _supportedMemories1 = new string[0];
        private string[] _supportedMemories2 = new string[0];
        private string[] _supportedMemories3 = new string[0];

        #region Properties

        /// <summary>
        /// Returns the array itself, so a caller that changes its elements also changes what the
        /// flag properties see.
        /// </summary>
        public string[] SupportedMemories1
        {
            get { return _supportedMemories1; }
        }

        public string[] SupportedMemories2
        {
            get { return _supportedMemories2; }
        }

        public string[] SupportedMemories3
        {
            get { return _supportedMemories3; }
        }

        /// <summary>
        /// Compares each name, upper-cased, against MT, so mt and MT both match, but a name with a
        /// leading space does not. The other eight flag properties follow the same pattern for ME
        /// and SM and for the second and third lists.
        /// </summary>
        public bool Memory1MT
        {
            get
            {
                foreach (string s in _supportedMemories1)
                {
                    if (s.ToUpper() == "MT")
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool Memory1ME
        {
            get
            {
                foreach (string s in _supportedMemories1)
                {
                    if (s.ToUpper() == "ME")
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool Memory1SM
        {
            get
            {
                foreach (string s in _supportedMemories1)
                {
                    if (s.ToUpper() == "SM")
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool Memory2MT
        {
            get
            {
                foreach (string s in _supportedMemories2)
                {
                    if (s.ToUpper() == "MT")
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool Memory2ME
        {
            get
            {
                foreach (string s in _supportedMemories2)
                {
                    if (s.ToUpper() == "ME")
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool Memory2SM
        {
            get
            {
                foreach (string s in _supportedMemories2)
                {
                    if (s.ToUpper() == "SM")
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool Memory3MT
        {
            get
            {
                foreach (string s in _supportedMemories3)
                {
                    if (s.ToUpper() == "MT")
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool Memory3ME
        {
            get
            {
                foreach (string s in _supportedMemories3)
                {
                    if (s.ToUpper() == "ME")
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool Memory3SM
        {
            get
            {
                foreach (string s in _supportedMemories3)
                {
                    if (s.ToUpper() == "SM")
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion


        /// <summary>
        /// Uses lines[0] directly rather than GetParameters, and takes the first three groups, in
        /// order, from the bracket extraction of that line. Each group has its quotes removed and
        /// is split on commas without trimming, so "SM","ME" gives SM and ME, while "SM", "ME"
        /// gives SM and " ME". An empty lines array or fewer than three groups raises
        /// ParseException, and arrays assigned before the failure keep their new contents.
        /// </summary>
        public override void Parse(params string[] lines)
        {
            try
            {
                // +CPMS: (("SM","ME"),("SM","ME"),("SM","ME"))
                string[] parts = ExtractFirstLevelBracketContent(lines[0], '(', ')');
                _supportedMemories1 = parts[0].Replace("\"", "").Split(',');
                _supportedMemories2 = parts[1].Replace("\"", "").Split(',');
                _supportedMemories3 = parts[2].Replace("\"", "").Split(',');
            }
            catch (Exception)
            {
                throw new ParseException();
            }
        }
    }
}
