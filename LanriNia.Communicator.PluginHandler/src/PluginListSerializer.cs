/*
 * Saves and loads an AvailablePluginList in an XmlSettings file. A version marker goes in the
 * "Serializer" section, the entry count in "List", and each entry in a section named "Item"
 * followed by its index. Loading first checks that the marker matches exactly; otherwise it
 * returns an empty list. Missing counts or keys read back as 0 or as empty strings.
 */
using System;
using LanriNia.Communicator.Utilities.Settings;

namespace LanriNia.Communicator.PluginHandler
{
  public class PluginListSerializer
  {
    /// <summary>
    /// Compared exactly with the stored value; a file whose value differs is treated as not being a
    /// plugin list.
    /// </summary>
    private const string SerializerVersion = "D7A6CF43-CAAE-4e28-BE42-58BAC55455C3";
    private const string KeyClassName = "PluginClassName";
    private const string KeyAssemblyPath = "AssemblyPath";
    private const string KeyCount = "Count";
    private const string KeyVersion = "Version";
    private const string SectionListInfo = "List";
    private const string SectionItemInfo = "Item";
    private const string SectionSerializerInfo = "Serializer";
    private readonly string _path = String.Empty;
    public PluginListSerializer(string path)
    {
      _path = path;
    }

    public AvailablePluginList Deserialize()
    {
      AvailablePluginList list = new AvailablePluginList();
      if (IsValidFile(_path))
      {
        XmlSettings settings = new XmlSettings(_path);
        // A missing count gives 0, which yields an empty list.
        int count = settings.GetIntegerKeyValue(SectionListInfo, KeyCount, 0);
        for (int i = 0; i < count; i++)
        {
          AvailablePlugin plugin = new AvailablePlugin();
          // Section names run "Item0", "Item1" and so on, matching the indices Serialize writes.
          plugin.AssemblyPath = settings.GetKeyValue(SectionItemInfo+i, KeyAssemblyPath, String.Empty);
          plugin.ClassName = settings.GetKeyValue(SectionItemInfo + i, KeyClassName, String.Empty);
          list.Add(plugin);
        }
      }
      return list;
    }

    public void Serialize(AvailablePluginList pluginList)
    {
      XmlSettings settings = new XmlSettings(_path);
      settings.SetKeyValue(SectionSerializerInfo, KeyVersion, SerializerVersion);
      settings.SetKeyValue(SectionListInfo, KeyCount, pluginList.Count.ToString());
      for (int i = 0; i < pluginList.Count; i++)
      {
        // Never null here, because i stays below Count.
        AvailablePlugin plugin = pluginList.GetAt(i);
        settings.SetKeyValue(SectionItemInfo+i, KeyClassName, plugin.ClassName);
        settings.SetKeyValue(SectionItemInfo+i, KeyAssemblyPath, plugin.AssemblyPath);
      }
      settings.Save();
    }

    /// <summary>
    /// Any exception while opening or reading the file gives false instead of propagating, so
    /// Deserialize then returns an empty list.
    /// </summary>
    public static bool IsValidFile(string path)
    {
      try
      {
        XmlSettings settings = new XmlSettings(path);
        return settings.GetKeyValue(SectionSerializerInfo, KeyVersion, String.Empty).Equals(SerializerVersion);
      }
      catch (Exception)
      {
        return false;
      }
    }
  }
}
