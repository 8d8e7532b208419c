using System;
using System.IO;
using System.Diagnostics;
using System.Text.RegularExpressions;


namespace LanriNia.Communicator.Email.Utilities
{
	/// <summary>	
	/// This class contains some arbitrary utility functions that are used throughout the project.	
	/// </summary>	
	internal static class Utils
	{
        #region Enum
        public enum TRISTATE
        {
            trTrue = 0,
            trFalse = 1,
            trUndefined = 2,
        }
        #endregion

        #region File system handling functions

        /// <summary>	
        /// Tests if a directory exists.	
        /// </summary>	
        /// <param name="path"></param>
        /// <returns></returns>	
        public static bool DirectoryExists(string path)
        {
            return new DirectoryInfo(path).Exists;
        }
		
        public static bool CreateDirectory(string path)
        {
            DirectoryInfo diCT = new DirectoryInfo(path);
            try
            {
                diCT.Create();
            }
            catch (Exception) { }
            return diCT.Exists;
        }

		/// <summary>	
		/// Checks if a file exists.	
		/// </summary>	
        public static bool FileExists(string fileName)
        {
            return new FileInfo(fileName).Exists;
        }
		
        public static bool FileIsWriteProtected(string fileName)
        {
            bool ret = true;
            try
            {
                FileInfo file = new FileInfo(fileName);
                ret = file.IsReadOnly;
            }
            catch (Exception) { }
            return ret;
        }

		#endregion

		#region Misc Encryption functions	


		/// <summary>	
		/// Encrypts a string using a symmetric encryption scheme.
		/// </summary>	
		public static string EncryptString(string source, string cryptKey)
		{
			string dummy = "";	

			for(int i=0; i < source.Length; ++i)
			{
				// get the next character in the key by using
				// the modulus to cycle over the key's characters
				int keyOffset = (i % cryptKey.Length) + 1;
				int cryptKeyChar = Convert.ToInt32(cryptKey[keyOffset-1]);

				// get next character to encryptand promote to integer
				int sourceChar = Convert.ToInt32(source[i]);

				// add the source and crypt characters wraping values
				// greater that 255
				int XORNum = (cryptKeyChar + sourceChar) % 256;
				// convert encrypted value to hex
				string destChar = Convert.ToString(XORNum, 16).ToUpper();

				// add leading zero, if necessary
				if (destChar.Length == 1)
				{
					destChar = "0" + destChar;   // add leading zero
				}

				dummy = dummy + destChar;
			}
			return dummy;
		}

		/// <summary>	
		/// Decrypts a string using a symetric decryption scheme.
		/// </summary>	
		public static string DeCryptString(string encryptedString, string cryptKey)
		{
			string dummy = "";

			for (int i = 0; i < encryptedString.Length ; i += 2)
			{
				// get the next character in the key by using
				// the modulus to cycle over the key's characters
				int keyOffset = (((i / 2) % cryptKey.Length)) + 1;
				int cryptKeyChar = Convert.ToInt32(cryptKey[keyOffset-1]);

				// get next character to decrypt and
				// convert from hex to integer
				int sourceChar = HexToInt(encryptedString.Substring(i, 2));

				// subtract the crypt character from the source character,
				// wraping values below 0
				int XORNum = (sourceChar - cryptKeyChar + 256) % 256;
				// convert value to string
				dummy = dummy + (char)(XORNum);
			}
			return dummy;
		}

		/// <summary>	
		/// Converts a string from hexadecimal form to an integer and returns the result.	
		/// </summary>	
		public static Int32 HexToInt(string hexadecimal)
		{
			Int32 return_val = 0;
			Int32 dummy = 0;
			for(int i=0; i < hexadecimal.Length; i++)
			{
				string cur_val = hexadecimal.Substring(hexadecimal.Length - i - 1,1);
				if (Regex.IsMatch(cur_val, "[0-9]"))
				{ 
					dummy	= Convert.ToInt16(cur_val);
				}
				else
				{
					dummy	= (Convert.ToInt32(cur_val[0]) - Convert.ToInt32('A')) + 10;
				}
				return_val = return_val + Convert.ToInt32(Math.Pow(16, i)) * dummy;
			}
			return return_val;
		}

		#endregion

		#region Temp files handling	

		/// <summary>	
		/// Deletes a file.	
		/// </summary>	
		public static bool RemoveFile(string fullFileName)
		{
		    return RemoveFile(fullFileName, false);
		}

        public static bool RemoveFile(string fullFileName, bool bForce)
        {
            if (String.IsNullOrEmpty(fullFileName))
                return false;

            try
            {
                FileInfo file = new FileInfo(fullFileName);
                if (file.Exists)
                {
                    file.Delete();
                }
                return true;
            }
            catch (Exception) { }
            return false;
        }

        public static bool RemoveDirectory(string path)
        {
            return RemoveDirectory(path, false);			
        }

		/// <summary>	
		/// Delete directory and all files in it.	
		/// </summary>	
		public static bool RemoveDirectory(string path, bool force)
		{
            try
            {
                DirectoryInfo dir = new DirectoryInfo(path);
                if (dir.Exists)
                {
                    dir.Delete(true);
                }
                return true;
            }
            catch (Exception) { }
            return false;
		}

		/// <summary>	
		/// Returns a path to a new, free temp file name (a temp file is created so that this is guaranteed to be free).	
		/// </summary>	
		public static string GetFreeTempFileNamePath()
		{
			String strName = Path.GetTempFileName();
			RemoveFile(strName);
			return strName;
		}

		/// <summary>	
		/// Same as above but this method is intended for those cases when the file needs to be located in a certain directory.	
		/// </summary>	
		public static string GetFreeTempFileNamePath(String directoryPath)
		{
			if(directoryPath == "")
			{
				return GetFreeTempFileNamePath();
			}
			else
			{
				FileInfo fi;
                do
                {
                    fi = new FileInfo(directoryPath + "VEM" + Path.GetRandomFileName());
                }while (fi.Exists);
				return fi.FullName;
			}
		}

		/// <summary>	
		/// Same as above but this returns a path instead of a filename.	
		/// </summary>	
		public static String GetNewTempDir()
		{
			String dummy = Path.GetTempPath();
            DirectoryInfo di;
            do
            {
                di = new DirectoryInfo(dummy + "VEM" + Path.GetRandomFileName() + "\\");
            }while(di.Exists);
			di.Create();
			return di.FullName;
		}

		/// <summary>	
		/// This method returns a new temp path with the filename and ensures that the filename is available.	
		/// </summary>	
		public static string GetNewTempFileWithPrefferredName(string filename)
		{
			string path = GetNewTempDir();

			String ext = Path.GetExtension(filename);
			String filenamesub = filename.Substring(0, filename.Length - ext.Length);

			FileInfo fi = new FileInfo(path+filename);
			int cnt = 1;
			while(fi.Exists)
			{
				fi = new FileInfo(path + filenamesub + ++cnt +ext);
			}

			fi.Create().Close();

			return fi.FullName;
		}
		#endregion

		#region Display formatting functions

		/// <summary>	
		/// Formats an integer representing bytes to a string representing kb, megabytes, gigabytes or terabytes. 
		/// </summary>	
		public static String FormatBytes(Int32 nBytes)
		{
			String dummy = null;
			Double newDummy;

			if ((nBytes / Math.Pow(1024, 4) >= 1))
			{
				//TB
                newDummy = Math.Round(nBytes / Math.Pow(1024, 4),1);
                dummy = newDummy + "Tb";
			}
            else if ((nBytes / Math.Pow(1024, 3) >= 1))
			{
				//GB
                newDummy = Math.Round(nBytes / Math.Pow(1024, 3), 1);
                dummy = newDummy + "Gb";
			}
            else if ((nBytes / Math.Pow(1024, 2) >= 1))
			{
				//MB
                newDummy = Math.Round(nBytes / Math.Pow(1024, 2), 1);
                dummy = newDummy + "Mb";
			}
            else if ((nBytes / Math.Pow(1024, 1) >= 1))
			{
				//KB
                newDummy = Math.Round(nBytes / Math.Pow(1024, 1), 1);
                dummy = newDummy + "Kb";
			}
			else
			{
				//Bytes
                newDummy = nBytes;
                dummy = newDummy + "b";
			}

			return dummy;
		}


		/// <summary>
		/// Converts a time to local time and formats it with the current culture's short date and short time patterns.
		/// </summary>	
		public static String FormatDateToLocaleStandards(DateTime dDate)
		{
            return dDate.ToLocalTime().ToShortDateString() + " " + dDate.ToLocalTime().ToShortTimeString();
		}

		/// <summary>	
		/// This is for "human readable" dates in locale format.	
		/// </summary>	
		public static String FormatDateToDisplay(DateTime dDate)
		{
			return dDate.ToShortDateString() + " " + dDate.ToShortTimeString();
		}
		#endregion

		#region Suspended functions


		/// <summary>	
		/// This function returns the path to the windows sound (wav) notifier file.	
		/// </summary>	
		public static String GetWindowsMediaNotifyFilePath()
		{
			String dummy = Environment.GetEnvironmentVariable("SystemRoot");
			return dummy + "\\Media\\Notify.wav";
		}

		#endregion

		#region String formatting

		/// <summary>	
		/// Cuts a string to a specified length trying to do it in a nice way so that the string gets cut after a tirpple dot or questionmark or the last word if possible.	
		/// </summary>	
		public static String CutToLastWordOrFirstSentence(String strText)
		{
			return CutToLastWordOrFirstSentence(strText, 30);
		}

		/// <summary>	
		/// See comment for CutToLastWordOrFirstSentence(String)	
		/// </summary>	
		private static String CutToLastWordOrFirstSentence(String text, int maxLength)
		{
			//search for last space..
			int nLastSpacePos = -1;
			int periodPos = -1;
			int questionMarkPos = -1;
			int exclamationPos = -1;
			int retPos = -1;

			text = text.Replace(Environment.NewLine, " ");

			text = text.Trim(new char[]{' '});

			//if length is full-okay, then do nothing else
			if(text.Length <= maxLength)
			{
				return text;
			}
			else
			{
				//..and search for the shortest sentence
				periodPos = text.IndexOf(".", 0);

				if (periodPos == -1)
				{
					periodPos = text.Length - 1;
				}

				questionMarkPos = text.IndexOf("?", 0);

				if (questionMarkPos == -1)
				{
					questionMarkPos = text.Length - 1;
				}

				exclamationPos = text.IndexOf("!", 0);

				if (exclamationPos == -1)
				{
					exclamationPos = text.Length - 1;
				}

				retPos = Min(periodPos, questionMarkPos, exclamationPos);

				if(retPos < maxLength && retPos != -1)
				{
					return text.Substring(0, retPos + 1);
				}
				else //if there is no sentence break then cut the last word
				{
					text = text.Substring(0,maxLength).Trim(new char[]{' '});

					nLastSpacePos = text.LastIndexOf(" ");

					if(nLastSpacePos < text.Length && nLastSpacePos != -1)
					{
						return text.Substring(0, nLastSpacePos) + "...";
					}
					else
					{
						return text;
					}
				}
			}
		}

		#endregion

		#region Array functions

		/// <summary>	
		/// A very simple but useful function that returns the minimum of an arbitrary number of integers. 	
		/// </summary>	
		private static Int32 Min(params Int32[] nElements)
		{
			Int32 nMin = 0;
			nMin = nElements[nElements.GetLowerBound(0)];

			for(Int32 i = (nElements.GetLowerBound(0) + 1); i <= nElements.GetUpperBound(0); i++)
			{
				if(nElements[i] < nMin)
				{
					nMin = nElements[i];
				}
			}

			return nMin;
		}

		/// <summary>	
		/// The counterpart of min, this one obviously returns the maximum.
		/// </summary>	
		public static Int32 Max(params Int32[] nElements)
		{
			Int32 nMax = nElements[nElements.GetLowerBound(0)];

			for(Int32 i = (nElements.GetLowerBound(0) + 1); i <= nElements.GetUpperBound(0); i++)
			{
				if(nElements[i] > nMax)
				{
					nMax = nElements[i];
				}
			}

			return nMax;
		}

		#endregion

		#region Date handling

		/// <summary>	
		/// Converts a system DateTime structure (a simple DateTime) to a more "database friendly", string format date.	
		/// </summary>	
		public static string SystemDateToSaveAbleDate(DateTime dteSystemDate)
		{
			String h = dteSystemDate.ToString("HH");
			String m = dteSystemDate.ToString("%M");
			String d = dteSystemDate.ToString("%d");
			String y = dteSystemDate.ToString("yyyy");
			String mm = dteSystemDate.ToString("mm");
			String s = dteSystemDate.ToString("ss");

            return m.ToString() + "/" + d.ToString() + "/" + y.ToString() + " " +
                h.ToString() + ":" + mm.ToString() + ":" + s;
		}                           

		/// <summary>	
		/// Converts a year, month, day, etc... to a system date (a DateTime), I use it in other functions where I need it.	
		/// </summary>	
		private static DateTime ToSystemDate(Int16 nMonth, Int16 nDay, Int16 nYear, Int16 nHour, Int16 nMinute, Int16 nSecond)
		{
			return new DateTime(nYear, nMonth, nDay, nHour, nMinute, nSecond);
		}
                           
		/// <summary>	
		/// This one does the opposite of SystemDateToSaveAbleDate with output resolution of one second.	
		/// </summary>	
		public static DateTime SavedDateToSystemDate(String strSavedDate)
		{
			//this function converts saved dates (stored in database) to system dates.
			Int16 m = 0, d = 0, y = 0, h = 0, mi = 0, s = 0;
			Int32 x1 = 0, x2 = 0, x3 = 0, x4 = 0, x5 = 0;

			try
			{
				x2 = strSavedDate.IndexOf("/", 0) + 1;
				x3 = strSavedDate.IndexOf("/", x2) + 1;
				x1 = strSavedDate.IndexOf(" ", x3) + 1;
				x4 = strSavedDate.IndexOf(":", x1) + 1;
				x5 = strSavedDate.IndexOf(":", x4) + 1;

				m = Convert.ToInt16(strSavedDate.Substring(0, (x2 - 1)));
				d = Convert.ToInt16(strSavedDate.Substring(x2, (x3 - x2 - 1)));
				y = Convert.ToInt16(strSavedDate.Substring(x3, (x1 - x3 - 1)));
				h = Convert.ToInt16(strSavedDate.Substring(x1, x4 - x1 - 1));
				mi = Convert.ToInt16(strSavedDate.Substring(x4, (x5 - x4 - 1)));
				s = Convert.ToInt16(strSavedDate.Substring(x5));

				return ToSystemDate(m, d, y, h, mi, s);
			}
			catch
			{
			}	//WE DONT HANDLE EXCEPTIONS HERE BECOUSE IF THERE IS AN ERROR THEN IT CAN BE ONLY A GENERATED ERROR

			return DateTime.FromOADate(0);
		}
		#endregion	


		#region Suspended functions
		/// <summary>	
		/// Returns true if the file is a picture.	
		/// </summary>	
		public static bool IsPicture(string strFile)
		{
			string strExt;
				
			strExt = strFile.ToLower();

			if(strExt.EndsWith(".bmp") || strExt.EndsWith(".gif") || strExt.EndsWith(".jpg") || strExt.EndsWith(".wmf"))
			{
				return true;
			}

			return false;
		}
		#endregion

		#region Local handling of attachments

		/// <summary>	
		/// Utility function that tries to open a file in the application registered to the file format.	
		/// </summary>	
		public static bool OpenFileInRegisteredApp(string directoryPath, string fileName)
		{
			return DoOpenFileInRegisteredApp(directoryPath + fileName);
		}

		/// <summary>	
		/// Override.	
		/// </summary>	
		public static bool OpenFileInRegisteredApp(string filePath)
		{
			return DoOpenFileInRegisteredApp(filePath);
		}

		private static bool DoOpenFileInRegisteredApp(string filePath)
		{
			Process process = new Process();
			process.StartInfo.FileName = filePath;
			process.StartInfo.UseShellExecute = true;
			process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
			try
			{
				process.Start();
				return true;
			}
			catch //message is irrelevant 
			{
				return false;
			}
		}
		#endregion
	}
}
