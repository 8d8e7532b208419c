using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace LanriNia.Communicator.Utilities.Win32
{
    /// <summary>
    /// kernel32.dll functions for .ini files (done in managed code), threads and the Windows version.
    /// </summary>
    public static partial class Kernel
    {
        // The .ini functions are done here in managed code (kernel32 is not there under Mono): a
        // file of [section] lines and key=value lines, names compared ignoring case.

        public static int GetPrivateProfileInt(string lpAppName, string lpKeyName, int nDefault, string lpFileName)
        {
            string value = ReadProfileValue(lpAppName, lpKeyName, lpFileName);
            if (value == null)
            {
                return nDefault;
            }
            // As kernel32: the leading digits count, and a value that starts with none gives 0.
            Match number = Regex.Match(value, @"^[-+]?\d+");
            int result;
            return number.Success && int.TryParse(number.Value, out result) ? result : 0;
        }

        public static int GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName)
        {
            string value = ReadProfileValue(lpAppName, lpKeyName, lpFileName) ?? lpDefault ?? string.Empty;
            if (value.Length > nSize - 1)
            {
                value = value.Substring(0, Math.Max(0, nSize - 1));
            }
            lpReturnedString.Length = 0;
            lpReturnedString.Append(value);
            return value.Length;
        }

        /// <summary>
        /// Sets the key in the section, adding the section, the key or the file as needed; a null
        /// value removes the key. False when the file can't be written (e.g. its folder is missing).
        /// </summary>
        public static bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName)
        {
            try
            {
                List<string> lines = File.Exists(lpFileName) ? File.ReadAllLines(lpFileName).ToList() : new List<string>();
                int section = lines.FindIndex(line => IsSection(line, lpAppName));
                if (section == -1)
                {
                    lines.Add("[" + lpAppName + "]");
                    section = lines.Count - 1;
                }
                int end = lines.FindIndex(section + 1, line => line.TrimStart().StartsWith("["));
                end = end == -1 ? lines.Count : end;
                int key = lines.FindIndex(section + 1, end - section - 1, line => IsKey(line, lpKeyName));
                if (key != -1)
                {
                    lines.RemoveAt(key);
                }
                if (lpString != null)
                {
                    lines.Insert(key != -1 ? key : end, lpKeyName + "=" + lpString);
                }
                File.WriteAllLines(lpFileName, lines);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        private static string ReadProfileValue(string section, string key, string fileName)
        {
            if (!File.Exists(fileName))
            {
                return null;
            }
            bool inSection = false;
            foreach (string line in File.ReadAllLines(fileName))
            {
                if (line.TrimStart().StartsWith("["))
                {
                    inSection = IsSection(line, section);
                }
                else if (inSection && IsKey(line, key))
                {
                    return line.Substring(line.IndexOf('=') + 1).Trim();
                }
            }
            return null;
        }

        private static bool IsSection(string line, string section)
        {
            return string.Equals(line.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsKey(string line, string key)
        {
            int equals = line.IndexOf('=');
            return equals > 0 && string.Equals(line.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase);
        }

        [DllImport("kernel32.dll")]
        public static extern int GetCurrentThreadId();

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        public static extern int GetVersionEx(ref OSVERSIONINFO lpVersionInfo);
    }
}
