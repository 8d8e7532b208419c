/*
 * COM-visible contract, with a fixed GUID, for one IR transceiver device. It exposes its model
 * information and covers settings and configuration, connecting by port and disconnecting, and
 * learning signals. It also handles sending an IRSignal with a repeat count or from the unit,
 * stopping a send, downloading memory, and describing memory and hardware.
 */
using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace LanriNia.Communicator.IRPlugin
{
    [ComVisible(true), Guid("8DED557C-A508-42F6-8E5E-C44CC77F316B")]
    public interface ITransceiverModel
    {
        ITransceiverModelInformation ModelInformation { get; }
        void SetLogFilename(string fileName);
        void SaveSettings();
        void ConfigureDevice();
        void SendFromUnit(IRSignal signal, int repeatCount);
        void GetButtonLocation(bool downloadPureSignal, ref IRSignal previous);
        IRSignal Learn(bool enableTimeout = false);
        IRSignal CompassLearn(int uiX, int uiY, int uiWidth, int uiHeight, string pressMessage, string releaseMessage);
        void Send(IRSignal signal, int repeatCount);
        void StopSending();
        bool ConnectAtPort(int port);
        bool DownloadMemory(bool waitForDownload);
        bool IsConnected();
        void Disconnect();
        string GetMemoryDescription(IRSignal signal);
        string GetHardwareInfo();
    }
}
