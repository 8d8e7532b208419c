/*
 * Shows the I-Series control center as a child of the application window and blocks until it
 * closes. It asks the service client to open a section, finds the ICC process by name and its
 * window owned by the parent, then pumps messages until that window is gone.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Tobii.ISeries.Client;
using LanriNia.Communicator.DeviceAccess.Util;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Win32;

namespace LanriNia.Communicator.DeviceAccess.ISeries
{
	internal class ISeriesSettingsDialog : SettingsDialogBase
	{
		public ISeriesSettingsDialog()
			: base(supportModalWindow: true)
		{
		}

		protected override void ShowDialogForFeatureAction(Feature feature, IntPtr parentWindow)
		{
			// ShowIcc and the wait run inside the same WindowDisableScope, so the scope is
			// disposed only after the wait loop returns.
			using (new WindowDisableScope(parentWindow))
			{
				ShowIcc(feature, parentWindow);
				WaitForIccToClose(parentWindow);
			}
		}

		private static void WaitForIccToClose(IntPtr applicationWindow)
		{
			var iccWindow = GetIccWindowHandle(applicationWindow);
			DoEventsWhileIccIsOpen(applicationWindow, iccWindow);
		}

		private static void DoEventsWhileIccIsOpen(IntPtr communicatorHandle, IntPtr dialogHandle)
		{
			var msg = default(MSG);
			// Stops when the dialog window no longer exists, when its owner is no longer the
			// application window, or when GetMessage returns false.
			while (User.IsWindow(dialogHandle) && User.GetWindow(dialogHandle, User.GW_OWNER) == communicatorHandle && User.GetMessage(ref msg, IntPtr.Zero, 0, 0))
			{
				User.TranslateMessage(ref msg);
				User.DispatchMessage(ref msg);
			}
		}

		private static int GetProcessIdForWindow(IntPtr windowHandle)
		{
			int processId;
			User.GetWindowThreadProcessId(windowHandle, out processId);
			return processId;
		}

		private static IntPtr GetIccWindowHandle(IntPtr applicationWindow)
		{
			var sw = Stopwatch.StartNew();
			var iccWindow = FindIccWindowHandle(applicationWindow);
			// Retries every 50 ms for up to 10000 ms, but each attempt may itself wait for the
			// process and for input idle, so the total can run well past 10 s.
			while (iccWindow == Win32Defs.INVALID_HANDLE_VALUE && sw.ElapsedMilliseconds < 10000)
			{
				Thread.Sleep(50);

				iccWindow = FindIccWindowHandle(applicationWindow);
			}

			return iccWindow;
		}

		private static IntPtr FindIccWindowHandle(IntPtr communicatorWnd)
		{
			var iccProcess = WaitForIccProcessToStart();

			if (iccProcess == null)
			{
				return Win32Defs.INVALID_HANDLE_VALUE;
			}

			var resultWnd = Win32Defs.INVALID_HANDLE_VALUE;

			User.EnumWindows((wndHandle, _) =>
			{
			    var ownerWnd = User.GetWindow(wndHandle, User.GW_OWNER);
				var procId = GetProcessIdForWindow(wndHandle);
                var stringBuilder = new System.Text.StringBuilder(100);
                User.GetWindowText(wndHandle, stringBuilder, 100);
				// Matches the first window that belongs to the ICC process and is owned by the
				// application window.
				if (procId == iccProcess.Id && communicatorWnd == ownerWnd)
				{
					resultWnd = wndHandle;
					//found the hwnd of our dialog. Abort search.
					return false;
				}

				return true;
			},0);

			return resultWnd;
		}

		private static Process WaitForIccProcessToStart()
		{
			var iccProcess = GetIccProcess();

			// One immediate look plus up to 10 more after 100 ms sleeps, so roughly one second
			// before giving up with a warning.
			for (int i = 0; iccProcess == null && i < 10; ++i)
			{
				Thread.Sleep(100);

				iccProcess = GetIccProcess();
			}

			if (iccProcess != null)
			{
				var processHandle = TryGetProcessHandle(iccProcess);

				if (processHandle == null)
				{
					return null;
				}

				// Blocks without a time limit until the process is idle for input, before its
				// windows are searched.
				User.WaitForInputIdle(processHandle.Value, Timeout.Infinite);

				Logger.Instance.Debug($@"ICC Process ID: {iccProcess.Id}");
			}
			else
			{
				Logger.Instance.Warning("ICC Process not found.");
			}

			return iccProcess;
		}

		/// <summary>
		/// Only InvalidOperationException and NotSupportedException are caught and reported; the
		/// caller then treats the process as not found.
		/// </summary>
		private static IntPtr? TryGetProcessHandle(Process process)
		{
			try
			{
				return process.Handle;
			}
			catch (Exception ex) when
				(ex is InvalidOperationException || ex is NotSupportedException)
			{
				Logger.Instance.Error("Failed to get ICC process handle.");

				ExceptionHandler.ShowException(ex);

				return null;
			}
		}

		private static Process GetIccProcess()
		{
			return Process.GetProcessesByName("Tobii.ISeries.ControlCenter").FirstOrDefault();
		}

		private void ShowIcc(Feature feature, IntPtr parent)
		{
			try
			{
				var serviceClient = ISeriesManager.Instance;

				// Bluetooth and IR open the Wireless section; None and every other feature open
				// the default view. A failure here is only logged, and the wait that follows still
				// runs until its timeouts.
				switch (feature)
				{
					case Feature.None:
						serviceClient.ShowControlCenterAsChild(parent, false);
						break;
					case Feature.Bluetooth:
					case Feature.IR:
						serviceClient.ShowControlCenterAsChildWithSection(parent, ControlCenterSection.Wireless, false);
						break;
					default:
						serviceClient.ShowControlCenterAsChild(parent, false);
						break;
				}
			}
			catch (Exception ex)
			{
				Logger.Instance.Error("Exception caugth while showing the I-Series Control Panel: " + ex.Message);
			}
		}
	}
}
