using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace LanriNia.Communicator.Metrics
{
    /// <summary>
    /// The program's usage figures: named values and counters, kept in Metrics.xml in the
    /// program's common data folder and written back after every change. The first argument of
    /// each call picks one of two sets of keys, so the same name can stand in both.
    /// </summary>
    public class MetricsSingleton
    {
        private static readonly object InstanceLock = new object();
        private static MetricsSingleton _instance;

        private readonly object _sync = new object();
        private readonly string _fileName;
        private readonly Dictionary<string, string>[] _sets = { new Dictionary<string, string>(), new Dictionary<string, string>() };

        public static MetricsSingleton Instance
        {
            get
            {
                lock (InstanceLock)
                {
                    if (_instance == null)
                    {
                        // The program's common data folder, as PluginUtilities' ApplicationPaths names it.
                        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Tobii", "Communicator", "5");
                        _instance = new MetricsSingleton(Path.Combine(folder, "Metrics.xml"));
                    }
                    return _instance;
                }
            }
        }

        private MetricsSingleton(string fileName)
        {
            _fileName = fileName;
            Load();
        }

        /// <summary>
        /// Sets the key to the value, replacing what it held.
        /// </summary>
        public void StoreKeyValue(bool set, string key, string value)
        {
            lock (_sync)
            {
                _sets[set ? 1 : 0][key] = value ?? string.Empty;
                Save();
            }
        }

        /// <summary>
        /// Adds the amount to the counter under the key; a missing or non-numeric key counts as 0.
        /// </summary>
        public void IncreaseKey(bool set, string key, int amount = 1)
        {
            lock (_sync)
            {
                Dictionary<string, string> values = _sets[set ? 1 : 0];
                string old;
                long count;
                if (!values.TryGetValue(key, out old) || !long.TryParse(old, NumberStyles.Integer, CultureInfo.InvariantCulture, out count))
                {
                    count = 0;
                }
                values[key] = (count + amount).ToString(CultureInfo.InvariantCulture);
                Save();
            }
        }

        private void Load()
        {
            try
            {
                if (!File.Exists(_fileName))
                {
                    return;
                }
                foreach (XElement element in XDocument.Load(_fileName).Root.Elements("Key"))
                {
                    int set = (string)element.Attribute("set") == "1" ? 1 : 0;
                    _sets[set][(string)element.Attribute("name")] = element.Value;
                }
            }
            catch (Exception ex)
            {
                // Unreadable figures start again from nothing; they never stop the program.
                Utilities.Logger.Logger.Global.Error(ex);
            }
        }

        private void Save()
        {
            try
            {
                XElement root = new XElement("Metrics");
                for (int set = 0; set < _sets.Length; set++)
                {
                    foreach (KeyValuePair<string, string> pair in _sets[set])
                    {
                        root.Add(new XElement("Key", new XAttribute("set", set), new XAttribute("name", pair.Key), pair.Value));
                    }
                }
                string folder = Path.GetDirectoryName(_fileName);
                if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                new XDocument(root).Save(_fileName);
            }
            catch (Exception ex)
            {
                Utilities.Logger.Logger.Global.Error(ex);
            }
        }
    }
}
