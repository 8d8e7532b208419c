using System.Resources;
using System.Reflection;

namespace LanriNia.Communicator.PluginBase
{
   /// <summary>
    /// Resources for the plugin handler
    /// </summary>
    class Resources
    {
        //Resource manager
        /// <summary>
        /// Resource manager
        /// Activates the .Net Resources
        /// </summary>
        private static ResourceManager rm;

        /// <summary>
        /// Resource manager
        /// Activates the .Net Resources
        /// </summary>
        public static ResourceManager ResourceManager
        {
            // Gets the resource manager
            get
            {
                //If the resource manager is null
                if (rm == null)
                {
                    //Create a new resource manager
                    rm = new ResourceManager("PluginHandler.Resources", Assembly.GetExecutingAssembly());
                }

                //Return the Resource Manager
                return rm;
            }
        }
    }
}
