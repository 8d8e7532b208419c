using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginBase
{
    #region Interfaces


  
    #endregion

    #region Class implementations
  
  
    #endregion
}
