using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace LanriNia.Communicator.Utilities.Files
{
    /// <summary>
    /// Reads values from an .ini file: "[Section]" lines open a section, "key=value" lines give
    /// values, and lines starting with ';' are comments. Section and key names ignore case, and
    /// values lose surrounding blanks and one pair of surrounding quotes. The file is read once,
    /// when the reader is made; a missing file reads as empty.
    /// </summary>
    public class IniReader
    {
        private readonly Dictionary<string, Dictionary<string, string>> _sections =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        public IniReader(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return;
            }
            Dictionary<string, string> section = null;
            foreach (string rawLine in File.ReadAllLines(fileName))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                {
                    continue;
                }
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    if (!_sections.TryGetValue(name, out section))
                    {
                        section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        _sections[name] = section;
                    }
                    continue;
                }
                int equals = line.IndexOf('=');
                if (section == null || equals <= 0)
                {
                    continue;
                }
                string key = line.Substring(0, equals).Trim();
                if (!section.ContainsKey(key))
                {
                    // As with the Windows profile functions, the first of two equal keys counts.
                    section[key] = Unquote(line.Substring(equals + 1).Trim());
                }
            }
        }

        /// <summary>
        /// The value, or defaultValue when the section or key is missing.
        /// </summary>
        public string ReadString(string section, string key, string defaultValue)
        {
            Dictionary<string, string> values;
            string value;
            if (_sections.TryGetValue(section, out values) && values.TryGetValue(key, out value))
            {
                return value;
            }
            return defaultValue;
        }

        /// <summary>
        /// The value as a whole number, or defaultValue when it is missing or not a number.
        /// </summary>
        public int ReadInteger(string section, string key, int defaultValue)
        {
            int value;
            return int.TryParse(ReadString(section, key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value)
                ? value
                : defaultValue;
        }

        private static string Unquote(string value)
        {
            if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
            {
                return value.Substring(1, value.Length - 2);
            }
            return value;
        }
    }
}
