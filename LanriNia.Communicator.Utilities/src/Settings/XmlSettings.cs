using System;
using System.IO;
using System.Xml;

namespace LanriNia.Communicator.Utilities.Settings
{
	/// <summary>
	/// Settings stored as a root element holding section elements, each holding key elements whose
	/// inner text is the value.
	/// </summary>
	public class XmlSettings
	{
		private const string RootName = "VikingSettings";
		private static readonly string DefaultXmlContent = string.Format("<?xml version=\"1.0\" encoding=\"utf-8\"?><{0}></{0}>", RootName);
		private readonly string _fileName;
		private readonly string _saveFileName;
		private bool _xmlLoaded;
		/// <summary>
		/// A null resolver keeps loading from fetching external DTDs or entities.
		/// </summary>
		private readonly XmlDocument _xmlDocument = new XmlDocument { XmlResolver = null };

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="xmlFileName">The name of the XML file to use.</param>
		public XmlSettings(string xmlFileName)
		{
			_fileName = xmlFileName;
			_saveFileName = string.Format("{0}.save", xmlFileName);

			//Make sure the directory exists.
			string dir = Path.GetDirectoryName(_fileName);

			// Path.GetDirectoryName returns an empty string for a bare file name, and
			// Directory.Exists is false for it, so a bare name makes CreateDirectory throw.
			if (!Directory.Exists(dir))
				Directory.CreateDirectory(dir);

			//Load the XML file
			bool fileIsValid = false;
			if (File.Exists(xmlFileName))
			{
				try
				{
					_xmlDocument.Load(_fileName);
					// A loaded document without a root element is treated like a corrupt one and
					// replaced.
					fileIsValid = (_xmlDocument.DocumentElement != null);
				}
				catch (XmlException)
				{
					//File is corrupt; overwrite it with a new XML root node.
				}
			}

			if (fileIsValid)
			{
				// A well-formed file with a different root name is kept on disk but leaves the
				// object read-only: gets return defaults and sets and removes do nothing.
				_xmlLoaded = _xmlDocument.DocumentElement.Name.Equals(RootName);
			}
			else
			{
				// Rewrites the file immediately, discarding whatever corrupt content was there.
				_xmlDocument.LoadXml(DefaultXmlContent);
				_xmlDocument.Save(_fileName);
				_xmlLoaded = true;
			}
		}

		/// <summary>
		/// Returns the value of the key from the file.
		/// </summary>
		/// <param name="section">The section where the key resides</param>
		/// <param name="key">The key to get.</param>
		/// <param name="defaultValue">The default value to return if the key does not exist.</param>
		/// <returns>The value of the key, or <c>defaultValue</c> if the specified key does not exist.</returns>
		public string GetKeyValue(string section, string key, string defaultValue = null)
		{
			string keyValue = defaultValue;

			if (_xmlLoaded)
			{
				try
				{
					XmlElement root = _xmlDocument.DocumentElement;
					XmlElement sectionNode = GetChildNode(root, section, false);

					if (sectionNode != null)
					{
						XmlElement keyNode = GetChildNode(sectionNode, key, false);
						if (keyNode != null)
						{
							keyValue = keyNode.InnerText;
						}
					}
				}
				catch (Exception)
				{
					//Catch parsing exceptions and silently suppress.
				}
			}
			return keyValue;
		}

		/// <summary>
		/// Returns the value of the key from the file.
		/// </summary>
		/// <param name="section">The section where the key resides</param>
		/// <param name="key">The key to get.</param>
		/// <param name="defaultValue">The default value to return if the key does not exist.</param>
		/// <returns>The value of the key, or <c>defaultValue</c> if the specified key does not exist.</returns>
		public bool GetBooleanKeyValue(string section, string key, bool defaultValue)
		{
			// Passing the default as text means a missing key parses back to the default; an
			// unparsable stored value also yields the default.
			string keyValue = GetKeyValue(section, key, defaultValue.ToString());
			bool result;
			if (bool.TryParse(keyValue, out result))
				return result;

			return defaultValue;
		}

		/// <summary>
		/// Returns the value of the key from the file.
		/// </summary>
		/// <param name="section">The section where the key resides</param>
		/// <param name="key">The key to get.</param>
		/// <param name="defaultValue">The default value to return if the key does not exist.</param>
		/// <returns>The value of the key, or <c>defaultValue</c> if the specified key does not exist.</returns>
		public int GetIntegerKeyValue(string section, string key, int defaultValue)
		{
			string keyValue = GetKeyValue(section, key, defaultValue.ToString());
			int result;
			if (int.TryParse(keyValue, out result))
				return result;

			return defaultValue;
		}

		/// <summary>
		/// Sets the value of an entry.  If the entry doesn't yet exist, a record
		/// will be created in the specified section.
		/// </summary>
		/// <param name="section">The section where the key resides.</param>
		/// <param name="key">The key to set the value of.</param>
		/// <param name="keyValue">The value of the key.</param>
		public void SetKeyValue(string section, string key, string keyValue)
		{
			if (_xmlLoaded)
			{
				XmlElement root = _xmlDocument.DocumentElement;
				XmlElement sectionNode = GetChildNode(root, section, true);
				XmlElement keyNode = GetChildNode(sectionNode, key, true);
				keyNode.InnerText = keyValue;
			}
		}

		private XmlElement GetChildNode(XmlElement parent, string nodeName, bool createIfNotFound)
		{
			// GetElementsByTagName searches all descendants, not just direct children, so a key
			// with the same name as a section can be matched.
			XmlNodeList list = parent.GetElementsByTagName(nodeName);
			XmlElement result = null;

			if (list.Count == 0)
			{
				if (createIfNotFound)
				{
					result = _xmlDocument.CreateElement(nodeName);
					parent.AppendChild(result);
				}
			}
			else
			{
				// With duplicate names the first one in document order wins.
				result = (XmlElement)list[0];
			}

			return result;
		}

		/// <summary>
		/// Removes a key.
		/// </summary>
		/// <param name="section">The section where the key resides.</param>
		/// <param name="key">The key to remove.</param>
		public void RemoveKey(string section, string key)
		{
			if (_xmlLoaded)
			{
				XmlElement root = _xmlDocument.DocumentElement;
				XmlElement sectionNode = GetChildNode(root, section, false);

				if (sectionNode != null)
				{
					XmlElement keyNode = GetChildNode(sectionNode, key, false);
					if (keyNode != null)
					{
						sectionNode.RemoveChild(keyNode);
					}
				}
			}
		}

		/// <summary>
		/// Writes all the changes to the settings file.
		/// </summary>
		public void Save()
		{
			// Writing to a temporary file first leaves the original intact if serialization fails
			// before the delete.
			try
			{
				//Save the file to a temporary file...
				_xmlDocument.Save(_saveFileName);

				//Make sure we deleted the original file before renaming this to the original...
				File.Delete(_fileName);
				// File.Move fails if the target exists, hence the delete first; IO errors here are
				// not caught and reach the caller.
				File.Move(_saveFileName, _fileName);
			}
			catch (XmlException)
			{
				//Just cancel the save for some reason
			}
		}
	}
}
