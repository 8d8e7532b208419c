using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;

namespace LanriNia.Communicator.Utilities.Settings
{
	/// <summary>
	/// Settings provider that stores all properties as keys of one section in an XmlSettings file
	/// under a configurable directory.
	/// </summary>
	public class CustomDirectorySettingsProvider : SettingsProvider
	{
		private string _applicationName;

		private string _directoryPath;

		private string _settingsName;

		private string _filename;
		private const string DefaultSettingsName = "Settings";
		private const string DefaultFileName = "user.config";

		#region Class Properties


		public const string FriendlyName = "UserProfileSettingsProvider";

		public CustomDirectorySettingsProvider()
		{
			_directoryPath = "";
			_applicationName = "";
			_settingsName = DefaultSettingsName;
			_filename = DefaultFileName;
		}

		public override string ApplicationName
		{
			get
			{
				return (_applicationName);
			}
			set
			{
				_applicationName = value;
			}
		}

		public string DirectoryPath
		{
			get
			{
				return (_directoryPath);
			}
			set
			{
				_directoryPath = value;
			}
		}

		public string SettingsName
		{
			get
			{
				return (_settingsName);
			}
			set
			{
				_settingsName = value;
			}
		}

		public string FileName
		{
			get
			{
				return (_filename);
			}
			set
			{
				_filename = value;
			}
		}

		public override string Name
		{
			get
			{
				return (FriendlyName);
			}
		}
		#endregion

		#region Class Help Methods
		public override void Initialize(string name, NameValueCollection config)
		{
			// The base initializer needs a non-blank name, so a placeholder is supplied.
			if (name == null || name.Trim() == "")
				_applicationName = "Dummy";
			else
				_applicationName = name;

			base.Initialize(_applicationName, config);
		}

		public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
		{
			SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();

			//If we don't have any directory return the default value.
			if (_directoryPath == "" || _applicationName == "" || _settingsName == "" || _filename == "")
			{

				// Without a full location every property gets its default serialized value and
				// nothing is read or created on disk.
				foreach (SettingsProperty setting in collection)
				{
					//Just return the default value if we don't have any directory.
					try
					{
						SettingsPropertyValue value = new SettingsPropertyValue(setting);

						if (setting.DefaultValue != null)
							value.SerializedValue = setting.DefaultValue.ToString();
						else
							value.SerializedValue = "";

						value.IsDirty = false;
						values.Add(value);
					}
					catch (Exception)
					{
					}
				}

				return (values);
			}

			//Make sure the direcctory exist.
			if (!Directory.Exists(_directoryPath))
				Directory.CreateDirectory(_directoryPath);

			//The filename.
			string fileName = _directoryPath + _filename;

			//The XML settings.
			XmlSettings xmlSettings = new XmlSettings(fileName);

			foreach (SettingsProperty setting in collection)
			{
				try
				{
					SettingsPropertyValue value = new SettingsPropertyValue(setting);

					// Properties without a default value come back empty unless the file holds a
					// value for them.
					if (setting.DefaultValue != null)
					{
						//Failsafe catch if the setting is not set in the Section.
						//Default value is returned if the user has not yet stored
						//this setting earlier.
						value.SerializedValue = xmlSettings.GetKeyValue(_settingsName, setting.Name, setting.DefaultValue.ToString());
					}
					else
					{
						value.SerializedValue = xmlSettings.GetKeyValue(_settingsName, setting.Name, "");
					}

					value.IsDirty = false;
					values.Add(value);

				}
				catch (Exception)
				{
				}
			}

			return (values);
		}



		/// <summary>
		/// Silently stores nothing unless directory, application name, section and file name are
		/// all non-empty.
		/// </summary>
		public override void SetPropertyValues(SettingsContext context,
		                                       SettingsPropertyValueCollection collection)
		{
			//Make sure the directory is there.
			if (_directoryPath == "")
				return;

			if (_applicationName == "")
				return;

			if (_settingsName == "")
				return;

			if (_filename == "")
				return;

			//The filename.
			string fileName = _directoryPath + _filename;

			try
			{
				//Make sure the directory exist.
				if (!Directory.Exists(DirectoryPath))
					Directory.CreateDirectory(DirectoryPath);

				//Create the XML settings to store.
				XmlSettings xmlSettings = new XmlSettings(fileName);

				//Store the values.
				foreach (SettingsPropertyValue value in collection)
				{
					try
					{
						// A failure on one value skips only that value; the rest are still saved.
						xmlSettings.SetKeyValue(_settingsName, value.Name, Convert.ToString(value.SerializedValue));
					}
					catch (Exception)
					{
					}
				}

				//Save the settings.
				xmlSettings.Save();
			}
			catch (Exception)
			{
			}

		}

	}
}
#endregion
