using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using Win32 = LanriNia.Communicator.Utilities.Win32;
using LanriNia.Communicator.MiscellaneousPlugin.Properties;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
	/// <summary>
	/// This command sets the windows default printer to chosen printer
	/// </summary>
	class SetDefaultPrinterCommand : PluginCommandClass<MiscellaneousPlugin>
	{
		/// <summary>command id for this command</summary>
		public static string CommandID { get { return "{A0C658E3-1EAC-4875-B05D-6D6E86B8DDFB}"; } }
		/// <summary>property for printer name</summary>
		public const string NameProperty = "Name";

		/// <summary>
		/// Constructor for this command. This command sets the windows default printer.
		/// </summary>
		public SetDefaultPrinterCommand() :
			base(
			CommandID,
			MiscResources.SetDefaultPrinterCommandName,
			MiscResources.SetDefaultPrinterCommandDescription,
			MiscResources.MiscelaneousGroupName,
			MiscResources.SubPrinting)
		{
			this.HasDialog = true;
		}

		/// <summary>
		/// Runs the command.
		/// </summary>
		/// <param name="properties">The properties</param>
		public override void Execute(List<IProperty> properties)
		{
			string name = GetPropertyValue(properties, NameProperty, string.Empty);
			// Without a stored printer name the command changes nothing.
			if (!name.Equals(string.Empty))
			{
				// The default printer is set only when the version check passes. Otherwise, or if
				// the Windows call fails, the command ends without any message because its return
				// value is ignored.
				if (IsWIndows200OrNewer())
					SetDefaultPrinter(name);
			}
		}

		/// <summary>
		/// Shows the configuration dialog
		/// </summary>
		/// <param name="properties">The properties</param>
		/// <returns>True if the command changed the properties</returns>
		public override bool ShowDialog(List<IProperty> properties)
		{
			// Invoke the setdefaultprinterdialog
			string printerName = GetPropertyValue(properties, NameProperty, string.Empty);
			SetDefaultPrinterDialog dlg = new SetDefaultPrinterDialog(printerName);
			dlg.DialogText = this.Name;

			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Pressing OK with no printer chosen counts as no change, so the existing
				// properties stay as they were.
				if (dlg.PrinterName.Equals(string.Empty))
					return false;

				// Clearing first leaves exactly one Name property.
				properties.Clear();
				properties.Add(new PropertyClass(NameProperty, dlg.PrinterName));
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Gets the details for this command
		/// </summary>
		/// <param name="properties">The command</param>
		/// <returns>String containing the details</returns>
		public override string GetDetails(List<IProperty> properties)
		{
			// The detail text is the printer name, or empty when none is stored.
			return GetPropertyValue(properties, NameProperty, string.Empty);
		}

		/// <summary>
		/// Sets default printer in windows
		/// </summary>
		/// <param name="pszPrinter">Printer name</param>
		/// <returns>Nonzero if the default printer was set</returns>
		[DllImport("winspool.drv", EntryPoint = "SetDefaultPrinterA")]
		public static extern int SetDefaultPrinter(string pszPrinter);

		/// <summary>
		/// Checks if application is running windows 98/ME or windows 2000/XP
		/// </summary>
		/// <returns>Returns true if it is running win2000 or xp</returns>
		private bool IsWIndows200OrNewer()
		{
			// check windows version
			Win32.OSVERSIONINFO osvi = new Win32.OSVERSIONINFO();
			// GetVersionEx reads this size field to know which structure it was given, so it must
			// be set before the call.
			osvi.dwOSVersionInfoSize = System.Runtime.InteropServices.Marshal.SizeOf(osvi);
			// A zero return means the call failed, and that is treated the same as an older
			// system.
			if (Win32.Kernel.GetVersionEx(ref osvi) != 0)
			{
				// Any NT-platform version with major number 5 or higher passes. For example 5.0,
				// 5.1 and 6.1 all return true.
				if (osvi.dwPlatformId == (int)Win32.VER_PLATFORM.WIN32_NT && osvi.dwMajorVersion >= 5)
					return true;
			}

			return false;
		}
	}
}
