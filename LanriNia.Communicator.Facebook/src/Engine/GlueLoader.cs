using System;
using System.Reflection;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.WebUpdater;
using LanriNia.Communicator.Facebook.Properties;

namespace LanriNia.Communicator.Facebook.Engine
{
	class GlueLoader
	{
		// Assembly should be set if we are going to use it
		private static Assembly _ass = null;
		/// <summary>
		/// Once set, GetAssembly returns null for the rest of the process and never retries.
		/// </summary>
		private static bool _killed = false;

		/// <summary>
		/// This function returns the Assembly for the Facebook Glue dll
		/// </summary>
		/// <returns>The assembly. If the assembly couldn't be loaded then null is
		/// returned</returns>
		public static Assembly GetAssembly()
		{
			if (_killed)
				return null;

			FbLogger.Log("GetAssembly() called");

			// Only a successful load is kept. If loading threw, _ass stays null and the next call
			// repeats the update and load.
			if (_ass != null)
				return _ass;

			CheckForUpdateAndLoadAssembly();

			// returns the loaded dll, or null
			return _ass;
		}

		/// <summary>
		/// This function attempts to download the Assembly from the server and update
		/// the currently stored local one. If the update check fails then the existing
		/// one is used.
		/// 
		/// If both the download and the existing one are invalid then an exception is raised
		/// 
		/// The downloaded assembly is given preference for the same version number to allow
		/// for hotfixes in the Facebook client without requiring a client upgrade.
		/// </summary>
		private static void CheckForUpdateAndLoadAssembly()
		{
			FbLogger.Log("CheckForUpdateAndLoadAssembly() entered");

			// check for existing file
			string localPath =
				System.IO.Path.Combine(
					System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName),
					"LanriNia.Communicator.Facebook.Glue.dll");

			// The downloaded copy lives in shared application data; the fallback sits beside this
			// plugin's own module.
			string downloadPath =
				System.IO.Path.Combine(ApplicationPaths.Instance.CommonApplicationData, "LanriNia.Communicator.Facebook.Glue.dll");

			// check for updates. false return value indicates major error
			bool success =
				DllUpdater.UpdateFile(
					Settings.Default.UpdateURL,
					"LanriNia.Communicator.Facebook.Glue.dll",
					Resources.UpdateWarningMessage,
					Resources.UpdateErrorMessage,
					FacebookDocument.CommunicatorVersion );

			// A failed update disables the glue entirely, even when a local copy exists.
			if (!success)
			{
				_killed = true;
				return;
			}

			// want version numbers, so need to load assemblies
			Assembly downloadAss = null;
			// Both copies are loaded just to read their versions. The one not picked stays loaded,
			// since the default domain cannot unload assemblies.
			Assembly fallbackAss = null;

			// Load errors are only logged, so the other copy can still be used.
			try
			{
				if (System.IO.File.Exists(downloadPath))
				{
					downloadAss = Assembly.LoadFrom(downloadPath);
					FbLogger.Log("Assembly loaded from " + downloadPath);
				}
			}
			catch (Exception e)
			{
				FbLogger.Error("GlueLoader exception: ", e);
			}

			try
			{
				if (System.IO.File.Exists(localPath))
				{
					fallbackAss = Assembly.LoadFrom(localPath);
					FbLogger.Log("Fallback assembly loaded from " + localPath);
				}
			}
			catch (Exception e)
			{
				FbLogger.Error("GlueLoader exception: " + e.Message);
			}

			// both loaded sucessfully so need to check version numbers
			if (downloadAss != null && fallbackAss != null)
			{
				// examine the version of the assembly to compare
				try
				{
					Version downloadVersion = downloadAss.GetName().Version;
					Version fallbackVersion = fallbackAss.GetName().Version;

					FbLogger.Log("GlueLoader: Version numbers - downladed:" + downloadVersion + "  fallback:" + fallbackVersion);

					// best one is the higher version
					if (downloadVersion >= fallbackVersion)
					{
						FbLogger.Log("Picked downloaded assembly");
						_ass = downloadAss;
					}
					else
					{
						FbLogger.Log("Picked fallback assembly");
						_ass = fallbackAss;
					}
				}
				catch (Exception e)
				{
					// If reading a version throws, neither copy is picked and the exception below
					// is raised even though both loaded.
					FbLogger.Error("GlueLoader exception: " + e.Message);
				}
			}
			else if (downloadAss != null)
				_ass = downloadAss;
			else if (fallbackAss != null)
				_ass = fallbackAss;

			if (_ass == null)
			{
				FbLogger.Critical("Failed to load Facebook helper .dll");
				// _killed is not set here, so a later GetAssembly call tries again.
				throw new Exception("Failed to load Facebook helper .dll");
			}
		}
	}
}
