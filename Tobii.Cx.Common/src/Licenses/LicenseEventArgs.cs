/*
 * Event arguments carrying one licensing event, serializable as a data contract.
 */
using System;
using System.Runtime.Serialization;


namespace Tobii.Cx.Common.Licenses
{
    [DataContract]
    public class LicenseEventArgs : EventArgs
    {
        [DataMember] public LicensingEvent licEvent;
    }
}
