using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace LanriNia.Communicator.Utilities.Files
{
    public static class FileExtension
    {
        public const string FiltersSeparator = "|";

        /// <summary>
        /// supports patterns in the shape of: "*", "*.*", "*.foo", and "foo"
        /// same as C# openfiledialog
        /// </summary>
        /// <param name="patterns"> array of allowed patterns using Wildcards 
        /// the patterns use format like: "*.txt", "*.c" ...</param>
        public static Regex BuildFileFilterPattern(params String[] patterns)
        {
            if (patterns == null)
            {
                throw new ArgumentNullException("patterns");
            }

            if (patterns.Any(String.IsNullOrWhiteSpace))
            {
                throw new ArgumentNullException("patterns");
            }

            String filter;
            // "*" overrides every other pattern and matches any name, even one without a dot.
            // "*.*" requires a dot.
            if (patterns.Contains("*"))
            {
                filter = "(.*)";
            }
            else if (patterns.Contains("*.*"))
            {
                //any file matching "name" + ".something"
                filter = @"^.*\.(.*)$";
            }
            else
            {
                var extensions = patterns.Select(p => p.Replace("*.", ""));
                filter = String.Format(@"^.*\.({0})$", String.Join(FiltersSeparator, extensions));
            }
            return new Regex(filter, RegexOptions.IgnoreCase);
        }
    }
}
