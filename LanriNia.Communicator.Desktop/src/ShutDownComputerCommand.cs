using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.Desktop.Properties;
using VSCommunicatorLib;
using System.Windows.Forms;
namespace LanriNia.Communicator.Desktop {
  /// <summary>
  /// This command only prepares for shutdown and closes the application's main window. It does not
  /// shut down the computer itself.
  /// </summary>
  class ShutDownComputerCommand : PluginCommandClass<DesktopPlugin> {
    public static string CommandID {
      get { return "{17DD122E-5809-4e62-9B90-F49CB40DA8B5}"; }
    }
    public ShutDownComputerCommand()
      : base(
        CommandID,                  // PLUGIN ID
        DesktopResources.ShutDownComputerCommandName,
        DesktopResources.ShutDownComputerCommandDescription,
        DesktopResources.DesktopGroupName,          // COMMAND GROUP NAME
        DesktopResources.MiscellaneousSubGroup)         // COMMAND SUB-GROUP NAME
    {
    }

    /// <summary>
    /// The notification and the speech stop run first. Because the close message is posted rather
    /// than sent, Execute returns before the window handles WM_CLOSE.
    /// </summary>
    public override void Execute(List<IProperty> properties) {
      // Increment the execution count by one.
      this.ExecuteCount++;
      // Tell the application that the computer is about to shut down
      this.Document.DisplayDocument.Application.NotifyBeforComputerShutDown();
      // Stop the speech
      this.Document.DisplayDocument.Application.Tools.SpeechController.StopPlayback();
      // Close the application's main window
      LanriNia.Communicator.Utilities.Win32.User.PostMessage(new IntPtr(this.Document.DisplayDocument.Application.Tools.Window.hWnd), // hwnd
        0x0010,  // Msg
        IntPtr.Zero.ToInt32(),   // wparam
        IntPtr.Zero.ToInt32()    // lparam    
        );

    }

  }
}
