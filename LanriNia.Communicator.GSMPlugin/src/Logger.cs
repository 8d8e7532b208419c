/*
 * Appends lines to a log file whose path is set through FileName; with no path set, every call
 * does nothing. Before each append, a file over 5 MB is cut down to its last 2.5 MB, starting at a
 * line boundary. File errors are swallowed, so logging never throws to callers.
 */
using System;
using System.IO;

namespace LanriNia.Communicator.GSMPlugin
{
    static class Logger
    {
        private const int MaxLogFileSize = 5242880; // 5 MB
        private const int ReducedLogFileSize = 2621440; // 2.5 MB
        private static string _fileName;

        /// <summary>
        /// Opens and closes the file for every message, so each line is on disk once Log returns.
        /// </summary>
        internal static void Log(string message)
        {
            if (_fileName == null)
                return;
            try
            {
                ReduceLogFileSizeIfNecessary();

                using (StreamWriter w = new StreamWriter(_fileName, true))
                {
                    w.WriteLine(message);
                    w.Close();
                }
            }
            catch (Exception)
            { 
            }
        }

        internal static string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// Copies the last ReducedLogFileSize bytes to the start of the file and truncates it,
        /// dropping the oldest part. The file is 5 MB or more here, so the seek to 2.5 MB before
        /// the end stays inside it. For example, if the kept block begins "abc\r\nxyz", the partial
        /// line "abc" and the line break are skipped. The file shrinks to 2621440 - 5 bytes.
        /// </summary>
        private static void ReduceLogFileSizeIfNecessary()
        {
            if (! File.Exists(FileName))
                return;
            long fileLength = new FileInfo(FileName).Length;
            if (fileLength > MaxLogFileSize)
            {
                using (FileStream logFile = new FileStream(FileName, FileMode.OpenOrCreate, FileAccess.ReadWrite))
                {
                    byte[] buf = new byte[ReducedLogFileSize];
                    logFile.Seek(-ReducedLogFileSize,SeekOrigin.End);
                    logFile.Read(buf,0,ReducedLogFileSize);
                    int startOfFirstLine = FindStartOfFirstLine(buf);
                    int newLength = ReducedLogFileSize - startOfFirstLine;
                    // Truncation happens before the write, but the bytes to keep are already in
                    // buf, so nothing needed is lost.
                    logFile.SetLength(newLength);
                    logFile.Seek(0,SeekOrigin.Begin);
                    logFile.Write(buf,startOfFirstLine,newLength);
                }
            }
        }

        /// <summary>
        /// Returns the index of the first byte after the first run of '\r'/'\n' bytes. If the block
        /// contains no line break, or ends in one, it returns 0 and the whole block is kept.
        /// </summary>
        private static int FindStartOfFirstLine(byte[] contents)
        {
            bool foundEndOfLine = false;
            for (int i = 0; i < contents.Length; i++)
            {
                if (contents[i] == '\n' || contents[i] == '\r')
                {
                    foundEndOfLine = true;
                }
                else if (foundEndOfLine)
                {
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// Opening with append false truncates the file to zero length, creating it if absent.
        /// </summary>
        internal static void ClearLogFile()
        {
            if (_fileName == null)
                return;
            try
            {
                StreamWriter sw = new StreamWriter(_fileName, false);
                sw.Close();
            }
            catch (Exception)
            { 
            }
        }
    }
}
