using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginBase
{
    // ReSharper disable RedundantBraces

   
    #region Interfaces

  
    #endregion

    #region Class implementations
  
  
    #endregion
}
