/*
 * Keeps a plugin DLL in the common application data folder in step with a web server. UpdateFile
 * hashes the local copy, falling back to the copy beside the executing assembly, then queries
 * update.php and acts on a pipe-separated reply: GOOD, CLEAN, FILE|hash|name, WARN|text or
 * KILL|text. DownloadAndCheck fetches a file to a .temp path and moves it into place only if its
 * MD5 hex matches the announced hash. WebDownload is a WebClient with a per-request timeout.
 * UpdateFile returns false only for KILL.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities.Logger;

namespace LanriNia.Communicator.PluginUtilities.WebUpdater
{
    public class DllUpdater
    {
        /// <summary>
        /// warningMessage and errorMessage are the texts shown when a WARN or KILL reply carries
        /// empty text.
        /// </summary>
        public static bool UpdateFile(string updateURL, string localFilename, string warningMessage, string errorMessage, string version)
        {
            Logger.Global.Log("\nUpdateFile() entered");
            // Log the hash of the current good assembly
            string dllpath = Path.Combine(ApplicationPaths.Instance.CommonApplicationData, localFilename);
            string hash = HashFile(dllpath);
            if (hash == null)
            {
                // fall back to the dll next to the exe... useful when installing a new dll
                dllpath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName), localFilename);
                hash = HashFile(dllpath);
            }

            // If both copies fail to hash, hash stays null, so a FILE reply always leads to a
            // download because hashlatest.Equals(null) is false.
            if (hash == null)
            {
                dllpath = null;
                hash = null;
                Logger.Global.Log("Failed to hash fallback dll");
            }

            Logger.Global.Log("GlueLoader: Local file " + dllpath + " has hash " + hash);

            // Check for updates and address of the new hash
            string CmdURL = updateURL;
            // Example: updateURL "base" and version "1.2" give
            // "base/update.php?version=1.2&lang=foo".
            if (!CmdURL.EndsWith("/")) CmdURL += "/";
            CmdURL += "update.php";
            CmdURL += "?version=" + version;
            CmdURL += "&lang=foo";

            string newdllpath;

            string result = null;
            // A 5-second timeout for the command request; file downloads use 30 seconds.
            WebDownload client = new WebDownload(5000);
            try
            {
                Logger.Global.Log("Running update.php with " + CmdURL);
                result = client.DownloadString(CmdURL);
                Logger.Global.Log("Result of update.php: " + result);
            }
            catch (WebException e)
            {
                Logger.Global.Log("GlueLoader: Exception: " + e.Message);
            }

            // Only WebException is caught above, so a failed request leaves result null and is
            // treated as nothing to do, returning true.
            if (result == null)
            {
                Logger.Global.Log("Bad update command!");
                return true;
            }
            string[] pieces = result.Trim().Split('|');
            if (pieces.Length < 1)
            {
                Logger.Global.Log("Bad update command!");
                return true;
            }

            // Commands are case-sensitive, and the piece count must match exactly; for example,
            // "FILE|abc" has two pieces and falls through to the unknown-command log.
            string command = pieces[0];

            if (command.Equals("GOOD") && (pieces.Length == 1))
            {
                // Normal operation, use the current dll
                return true;
            }
            else if (command.Equals("CLEAN") && pieces.Length == 1)
            {
                // remove the dll overload
                newdllpath = Path.Combine(ApplicationPaths.Instance.CommonApplicationData, localFilename);
                // Deleting the copy in application data makes the next run's hash fall back to the
                // copy beside the executable; a failure is only logged.
                try
                {
                    if (File.Exists(newdllpath))
                    {
                        File.Delete(newdllpath);
                    }
                }
                catch (Exception e)
                {
                    Logger.Global.Log("GlueLoader: Exception: " + e.Message);
                }
                return true;
            }
            else if (command.Equals("FILE") && pieces.Length == 3)
            {
                // the normal path to update on each release
                string hashlatest = pieces[1];
                string filenamelatest = pieces[2];

                // The comparison is ordinal and case-sensitive against the lowercase hex that
                // HashFile produces.
                if (hashlatest.Equals(hash))
                {
                    // no download necessary assembly is the same
                    return true;
                }
                else
                {
                    // handle update
                    newdllpath = Path.Combine(ApplicationPaths.Instance.CommonApplicationData, localFilename);
                    Logger.Global.Log("GlueLoader: New remote hash " + hashlatest);
                    // The download result is not checked here; UpdateFile returns true whether or
                    // not the new file was installed.
                    DownloadAndCheck(updateURL, hashlatest, filenamelatest, newdllpath);
                    return true;
                }
            }
            else if (command.Equals("WARN") && pieces.Length == 2)
            {
                // An empty WARN text keeps the caller's warningMessage default.
                if (pieces[1].Length != 0)
                    warningMessage = pieces[1];
                CommunicatorMessageBox.Show("Warning", warningMessage);

                return true;
            }
            else if (command.Equals("KILL") && pieces.Length == 2)
            {
                if (pieces[1].Length != 0)
                    errorMessage = pieces[1];
                CommunicatorMessageBox.Show("Error", errorMessage);

                return false;
            }
            else
            {
                Logger.Global.Log("Unknown command " + command);
            }
            return true;
        }

        /// <summary>
        /// Returns true only when the file was downloaded, its hash matched remotehash, and it was
        /// moved to newdllpath.
        /// </summary>
        private static bool DownloadAndCheck(string updateURL, string remotehash, string remotefilename, string newdllpath)
        {
            if (!updateURL.EndsWith("/")) updateURL += "/";
            updateURL += remotefilename;
            
            // Download and checksum new dll
            string tmpfile = newdllpath + ".temp";
            WebDownload client = new WebDownload(30000);
            try
            {
                // Removes a temp file left over from an earlier run before DownloadFile writes to
                // the same path.
                if (File.Exists(tmpfile))
                {
                    File.Delete(tmpfile);
                    Logger.Global.Log("GlueLoader: Deleted old temp dll");
                }
                    
                client.DownloadFile(updateURL, tmpfile);
                string filehash = HashFile(tmpfile);
                if (filehash == remotehash)
                {
                    Logger.Global.Log("GlueLoader: New file correctly checksummed");
                    // move the dll in place and make it the active dll
                    if (File.Exists(newdllpath))
                    {
                        File.Delete(newdllpath);
                        Logger.Global.Log("GlueLoader: Deleted old dll");
                    }
                    File.Move(tmpfile, newdllpath);
                    return true;
                }
                else
                {
                    Logger.Global.Log("GlueLoader: Checksum of downloaded file failed. Broken download?");
                    // A download whose hash does not match is removed, so only verified files ever
                    // reach newdllpath.
                    if (File.Exists(tmpfile))
                    {
                        File.Delete(tmpfile);
                    }
                }

            }
            catch (Exception e)
            {
                // Any exception, including one from Delete or Move, is logged, and the method
                // returns false.
                Logger.Global.Log("GlueLoader: Exception: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Returns the lowercase hex MD5 of the file's bytes, or null when the file is missing or
        /// reading fails; for example, hash bytes 0x0A, 0xFF become "0aff".
        /// </summary>
        private static string HashFile(string filename)
        {
            Logger.Global.Log("Trying to hash file " + filename);
            // hash the current dll we are using
            try
            {
                if (File.Exists(filename))
                {
                    byte[] data = File.ReadAllBytes(filename);
                    byte[] hash = MD5.Create().ComputeHash(data);
                    StringBuilder sb = new StringBuilder();
                    foreach (byte hashByte in hash)
                    {
                        sb.Append(hashByte.ToString("x2"));
                    }
                    Logger.Global.Log("Hash is " + sb.ToString());
                    return sb.ToString();
                }
            }
            catch (Exception e)
            {
                Logger.Global.Log("GlueLoader: Exception: " + e.Message);
            }
            Logger.Global.Log("Hash failed");
            return null;

        }
	}

	/// <summary>
	/// A WebClient whose requests use a configurable timeout in milliseconds, defaulting to 60000.
	/// </summary>
	public class WebDownload : WebClient
	{
	    private int _timeout;
		public int Timeout
		{
			get { return _timeout; }
			set { _timeout = value; }
		}

	    public WebDownload() : this(60000)
	    {
	    }

	    public WebDownload(int timeout)
	    {
	        _timeout = timeout;
	    }

	    protected override WebRequest GetWebRequest(Uri address)
	    {
	        var request = base.GetWebRequest(address);
	        // Applied to every request WebClient creates, so both DownloadString and DownloadFile
	        // honor it, and changes to Timeout affect later requests.
	        request.Timeout = _timeout;
	        return request;
	    }
	}
}
