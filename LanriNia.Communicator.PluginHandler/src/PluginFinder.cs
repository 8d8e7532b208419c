/*
 * Scans a folder for assemblies whose names match a fixed pattern, loads each one, and records
 * every public, non-abstract type that implements a named interface as an entry holding its
 * assembly path and full class name. The resulting list can be written to and read back from a
 * cache file in the common application data folder. The existence check also deletes a cache file
 * that fails validation. A plugin object is later made from an entry by loading its assembly again
 * from the saved path and creating the class by name.
 */
using System;
using System.Reflection;
using LanriNia.Communicator.PluginBase;
using System.IO;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.PluginHandler
{
    public class PluginFinder
    {
        const string CachedPluginsFileName = "Plugins.xml";
        /// <summary>
        /// Cache exist
        /// </summary>
        public static bool AvailablePluginsCacheExist
        {
            get
            {
                // The cache path is the common application data folder joined with the fixed file
                // name, and every method here builds the same path.
                FileInfo pluginCategoryListCachFile = new FileInfo(ApplicationPaths.Instance.CommonApplicationData + "\\" + CachedPluginsFileName);

                if (pluginCategoryListCachFile.Exists)
                {
                    bool aValidFile =  PluginListSerializer.IsValidFile(pluginCategoryListCachFile.FullName);
                    // An invalid file is removed, so a later check finds no file and also returns
                    // false.
                    if (!aValidFile)
                    {
                        // delete file 
                        File.Delete(pluginCategoryListCachFile.FullName);
                    }
                    return aValidFile;
                }

                return false;
            }
        }
        /// <summary>
        /// Delete cache
        /// </summary>
        public static void DeleteAvailablePluginsCache()
        {
            FileInfo categoryCachFile = new FileInfo(ApplicationPaths.Instance.CommonApplicationData + "\\" + CachedPluginsFileName);
            // Any failure to delete is ignored, so this method never throws because of the delete.
            try
            {
                categoryCachFile.Delete();
            }
            catch( Exception)
            {
            }
            
        }
        /// <summary>
        /// Deserialize the Available Plugins
        /// </summary>
        public static AvailablePluginList DeserializeAvailablePlugins()
        {
            // Any exception from reading is passed on unchanged to the caller, and unlike the
            // existence check nothing is deleted here.
            try
            {
                FileInfo pluginsCachFile = new FileInfo(ApplicationPaths.Instance.CommonApplicationData + "\\" + CachedPluginsFileName);

                PluginListSerializer serializer = new PluginListSerializer(pluginsCachFile.FullName);
                AvailablePluginList plugins = serializer.Deserialize();
                return plugins;
            }
            catch (Exception)
            {
                throw;
            }
        }
        

        /// <summary>
        /// Serialize
        /// </summary>
        public static void SerializeAvailablePlugins(AvailablePluginList availablePlugins)
        {
            // Writes the list to the same file that the existence check validates and the
            // deserializer reads.
            FileInfo pluginCategoryListCachFile = new FileInfo(ApplicationPaths.Instance.CommonApplicationData + "\\" + CachedPluginsFileName);

            PluginListSerializer serializer = new PluginListSerializer(pluginCategoryListCachFile.FullName);
            serializer.Serialize(availablePlugins);
        }
        /// <summary>
        /// Find all plugins available.
        /// </summary>
        public static AvailablePluginList FindPlugins(string strPath, string strInterface)
        {
            AvailablePluginList plugins = new AvailablePluginList();

            // A failure to list the folder, such as a missing path, is swallowed, and the list
            // comes back empty.
            try
            {
                // Grab all of the plugins from the local directory
                string[] strFilenames = Directory.GetFileSystemEntries(strPath, "LanriNia.Communicator.*.dll");

                for (int i = 0; i < strFilenames.Length; i++)
                {
                    try
                    {
                        // Attempt to load the DLL into the assembly object.  There
                        // may be cases where an incompatible file (such as the XML)
                        // or an EXE may exist, so trap that case and move on.
                        Assembly objDLL = Assembly.LoadFrom(strFilenames[i]);

                        // Examine the classes in the assembly.
                        ExamineAssembly(objDLL, strInterface, plugins);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }

            return plugins;
        }
        /// <summary>
        /// Examine the assembly for the specified interface
        /// </summary>
        internal static void ExamineAssembly(Assembly objDLL, string strInterface, AvailablePluginList listPlugins)
        {
            // Nested public types are also exported, but their IsPublic is false, so the next
            // check leaves them out.
            Type[] objTypes = objDLL.GetExportedTypes();

            for (int j = 0; j < objTypes.Length; j++)
            {
                // We only want the public types
                if (objTypes[j].IsPublic)
                {
                    // And only the non-abstract classes
                    if ((objTypes[j].Attributes & TypeAttributes.Abstract) != TypeAttributes.Abstract)
                    {
                        // The comparison is by full name, so any type with the same full name as
                        // PluginClass is skipped, whatever assembly it comes from.
                        if (objTypes[j].FullName != typeof(PluginClass).FullName)
                        {
                            // See if the type supports the desired interface
                            Type objInterface = objTypes[j].GetInterface(strInterface, true);
                            if (objInterface != null)
                            {
                                // No check for an existing entry is made before adding.
                                AvailablePlugin plugin = new AvailablePlugin();
                                plugin.AssemblyPath = objDLL.Location;
                                plugin.ClassName = objTypes[j].FullName;
                                listPlugins.Add(plugin);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns null when the type isn't found by name or when any load or construction step
        /// throws, so callers must check for null.
        /// </summary>
        public static object CreateInstance(AvailablePlugin Plugin)
        {
            try
            {
                Assembly objDLL = Assembly.LoadFrom(Plugin.AssemblyPath);
                object objCreatedObject = objDLL.CreateInstance(Plugin.ClassName);
                return objCreatedObject;
            }
            catch (Exception)
            {
                return null;
            }
        }



    }



}
