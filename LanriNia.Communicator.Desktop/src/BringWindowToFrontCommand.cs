using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Desktop.Properties;

namespace LanriNia.Communicator.Desktop
{
  /// <summary>
  /// Command to bring a window to front.
  /// </summary>
  internal class BringWindowToFrontCommand : PluginCommandClass<DesktopPlugin>
  {
    /// <summary>
    /// show normal constant.
    /// </summary>
    private const int WS_SHOWNORMAL = 1;

    /// <summary>
    /// The window title property name.
    /// </summary>
    public const string WindowTitleProperty = "WindowTitleText";

    /// <summary>
    /// Used for setting the foreground window. This Win32 function can only set the foreground
    /// window under certain conditions.
    /// </summary>
    /// <param name="hWnd">The handle to the window to be made foreground.</param>
    /// <returns>Returns true if successful or false otherwise.</returns>
    [DllImport("user32.dll")]
    public static extern bool SetForegroundWindow(IntPtr hWnd);

    /// <summary>
    /// This Win32 function is used to retrieve or set system-wide parameters,
    /// here the foreground lock timeout.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern bool SystemParametersInfo(uint uiAction,
                                                   uint uiParam,
                                                   uint pvParam,
                                                   uint fWinIni);

    /// <summary>
    /// Calls the Win32 function which sets how the specified window is to be shown,
    /// without waiting for the window to process the request.
    /// </summary>
    [DllImport("User32.dll")]
    static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

    /// <summary>
    /// The unique identifier for this command
    /// </summary>
    public static string CommandID { get { return "{0968A6EE-7AD3-43d3-BCA8-D8E9F030C565}"; } }

    /// <summary>
    /// Constructor.
    /// </summary>
    public BringWindowToFrontCommand()
      : base(CommandID, DesktopResources.BringWindowToFront,
             DesktopResources.BringWindowToFrontDescription,
             DesktopResources.DesktopGroupName, DesktopResources.WindowsSubGroup)
    {
      HasDialog = true;
    }

    public override void Execute(List<IProperty> properties)
    {
      // Get the window title property
      string windowTitle = GetPropertyValue(properties, WindowTitleProperty, string.Empty);
      // Both the search text and each process title are lowered, so matching ignores case. It is a
      // substring match: "note" matches any title containing "note".
      windowTitle = windowTitle.ToLower();

      // try to bring the window to front.
      try
      {
        System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcesses();
        foreach (System.Diagnostics.Process runningProccess in processes)
        {
          // An empty search text is contained in every title, so the first process returned then
          // matches.
          if (runningProccess.MainWindowTitle.ToLower().Contains(windowTitle))
          {
            IntPtr windowHanlde = runningProccess.MainWindowHandle;
            // The declaration above describes this setting as the foreground lock timeout. It is
            // set to 0 before the switch so SetForegroundWindow is not held back by it.
            SystemParametersInfo(0x2001, 0x00, 0x00, 0x3);
            // The window is shown normally first so that a minimized window is restored before it
            // is made foreground. ShowWindowAsync does not wait for the window to respond.
            ShowWindowAsync(windowHanlde, WS_SHOWNORMAL);
            SetForegroundWindow(windowHanlde);
            // The timeout is set to 200000 after the switch, so the zero value lasts only for this
            // call.
            SystemParametersInfo(0x2001, 200000, 200000, 0x3);
            // Only the first matching process is brought forward.
            break;
          }
        }
      }
      catch (Exception e)
      {
        // Errors while listing or reading processes are shown to the user instead of propagating.
        ExceptionHandler.ShowException(e);
      }
    }

    /// <summary>
    /// Showing the dialog.
    /// </summary>
    /// <param name="properties">The properties for the dialog.</param>
    /// <returns>true if user chooses ok, false otherwise.</returns>
    public override bool ShowDialog(List<IProperty> properties)
    {
      // Create the dialog
      BringWindowToFrontDialog dialog = new BringWindowToFrontDialog();
      dialog.DialogText = Name;
      dialog.WindowTitleText = GetPropertyValue(properties, WindowTitleProperty, string.Empty);

      // Show the dialog
      if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        // Clear the properties and put the properties that the user has selected.
        properties.Clear();
        // The saved title keeps the user's casing; Execute lowers it only when matching.
        properties.Add(new PropertyClass(WindowTitleProperty, dialog.WindowTitleText));
        return true;
      }
      return false;
    }

    /// <summary>
    /// Get the details from the properties for the command.
    /// </summary>
    public override string GetDetails(List<IProperty> properties)
    {
      // The details are the raw search text.
      return GetPropertyValue(properties, WindowTitleProperty, string.Empty);
    }
  }
}
