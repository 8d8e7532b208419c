/*
 * Starts one program from command-line arguments and reports by exit code whether a process was
 * obtained, without waiting for it.
 */
using System.Diagnostics;

namespace Run64Bit
{
    class Program
    {
        /// <summary>
        /// Launches the process as a 64 bit process on a 64 bit OS.
        /// </summary>
        static int Main(string[] args)
        {
            Process p = null;
            // Three arguments give file, argument string and working directory; one gives just the
            // file; other counts return 1.
            if (args.Length == 3)
            {
                string fn = args[0];
                string arguments = args[1];
                string workdir = args[2];

                var procinfo = new ProcessStartInfo(fn, arguments);
                procinfo.WorkingDirectory = workdir;

                try
                {
                    p = System.Diagnostics.Process.Start(procinfo);
                }
                catch
                {
                    // Start failures become null, giving exit code 1.
                    p = null;
                }
            }
            else if (args.Length == 1)
            {
                try
                {
                    p = System.Diagnostics.Process.Start(args[0]);
                }
                catch
                {
                    p = null;
                }
            }

            // Process.Start may also return null without throwing.
            if (p != null) { return 0; }
            return 1;
        }
    }
}
