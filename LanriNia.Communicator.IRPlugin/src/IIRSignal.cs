/*
 * COM-visible interface with a fixed GUID for an IR signal: an indexed list of signal strings plus
 * a model identifier string.
 */
using System.Runtime.InteropServices;
#pragma warning disable 1591

namespace LanriNia.Communicator.IRPlugin
{
    [ComVisible(true), Guid("14E6D165-5861-47A4-B7EA-D3FD0E0BCCF9")]
    public interface IIRSignal
    {
        int GetSignalCount();
        string GetSignalAt(int idx);
        void AddSignal(string signal);
        string GetModelId();
        void SetModelId(string id);
    }
}
