/*
 * COM-visible entry point with a fixed GUID and ProgId that lets COM clients open the IR tools
 * dialog. The handler keeps no state of its own and forwards the call to the document held
 * statically by IRDocumentHolder.
 */
using System;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.Utilities.SerialPort;
using LanriNia.Communicator.Utilities.Forms;
using System.Resources;
using LanriNia.Communicator.IRPlugin.PluginProperties;
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.IRPlugin
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComDefaultInterface(typeof(IIRPluginHandlerInterFace))]
    [ProgId("LanriNia.Communicator.IRPlugin.IRPluginHandler.IIRPluginHandlerInterFace")]
    [Guid("5654A8A4-D633-4106-B12C-880C1BE8B904")]
    public class IRPluginHandler : IIRPluginHandlerInterFace
    {
        public void ShowToolsDialog()
        {
            // Acts on whichever document IRDocumentHolder holds when the call arrives, not on one
            // captured at construction.
            IRDocumentHolder.Document.ShowToolsDialog();
        }
    }
}
