/*
 * COM-visible interface exposing a single call that shows a tools dialog.
 */
using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace LanriNia.Communicator.IRPlugin
{
    [ComVisible(true)]
    public interface IIRPluginHandlerInterFace
    {
        void ShowToolsDialog();
    }
}
