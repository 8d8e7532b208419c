/*
 * Implements the server utility interface locally, answering ServerVersion with a constant string
 * and no connection; UtilityApi.Connect creates it when UseServerDummy is true.
 */
using System.Collections.Generic;
using log4net;
using Tobii.Cx.Common;
using Tobii.Cx.Common.Licenses;

namespace Tobii.Cx.Client
{
    /// <summary>
    /// CxUtilityApiClientDummy
    /// </summary>
    public class CxUtilityApiClientDummy : Server.ICxUtilityApi 
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(CxLicensingApiClientDummy));

        protected static IList<string> _licenses = new List<string>();

        public CxUtilityApiClientDummy() { }

        public string ServerVersion() 
        {
            return "0.13.1313";
        }
    }
}
