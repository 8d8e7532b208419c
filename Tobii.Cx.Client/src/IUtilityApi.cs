using System;

namespace Tobii.Cx.Client
{
    /// <summary>
    /// Utility requests to the CX Server.
    /// </summary>
    public interface IUtilityApi
    {
        /// <summary>
        /// Server version
        /// </summary>
        String ServerVersion();
    }
}
