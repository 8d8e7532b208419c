namespace LanriNia.Communicator.Utilities.Power
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Text;

    using global::LanriNia.Communicator.Utilities.Win32;
    using static global::LanriNia.Communicator.Utilities.Win32.Kernel;
    using static global::LanriNia.Communicator.Utilities.Win32.SetupApi;

    /// <summary>
    /// Lists present battery devices through SetupAPI and reads each one's properties with battery
    /// IOCTLs. Each property query is independent, so a failing query leaves that field unset and
    /// the device is still returned.
    /// </summary>
    public static class DeviceManager
    {
        /// <summary>
        /// Upper bound on interface indexes probed per call, and the initial list capacity.
        /// Batteries past this index are never reported.
        /// </summary>
        private static int _maxSystemBatteryCount = 10;

        /// <summary>
        /// Setting this to zero or less makes enumeration return an empty list without probing any
        /// interface.
        /// </summary>
        public static int MaxSystemBatteryCount
        {
            get
            {
                return _maxSystemBatteryCount;
            }

            set
            {
                _maxSystemBatteryCount = value;
            }
        }

        /// <summary>
        /// Returns one entry per battery interface that could be opened, in SetupAPI enumeration
        /// order. An empty list means no set handle, no interfaces, or none openable.
        /// </summary>
        public static List<BatteryDevice> EnumerateBatteryDeviceInformationSet()
        {
            // Capacity only; the list may end up shorter.
            var devices = new List<BatteryDevice>(MaxSystemBatteryCount);

            // Get a handle to a device information set for present battery devices
            IntPtr setHandle = SetupApi.SetupDiGetClassDevs(
                                            ref SetupApi.GUID_DEVCLASS_BATTERY,
                                            0,
                                            IntPtr.Zero,
                                            SetupApi.DIGCF_PRESENT | SetupApi.DIGCF_DEVICEINTERFACE);

            // On an invalid set handle the loop is skipped and the empty list is returned.
            if (setHandle != Win32Defs.INVALID_HANDLE_VALUE)
            {
                // Stops at MaxSystemBatteryCount or at ERROR_NO_MORE_ITEMS, whichever comes first.
                // Other enumeration errors skip the index and keep probing.
                for (uint deviceIndex = 0; deviceIndex < MaxSystemBatteryCount; deviceIndex++)
                {
                    // Get a handle for the batteryInterfaceDetails device interface
                    var batteryInterfaceData = new SP_DEVICE_INTERFACE_DATA();
                    // SetupAPI rejects the call unless cbSize holds the managed struct's
                    // marshalled size.
                    batteryInterfaceData.cbSize = (uint)Marshal.SizeOf(batteryInterfaceData);

                    if (SetupApi.SetupDiEnumDeviceInterfaces(setHandle, IntPtr.Zero, ref SetupApi.GUID_DEVCLASS_BATTERY, deviceIndex, ref batteryInterfaceData))
                    {
                        // Determine how large the batteryInterfaceDetails struct is, and allocate it
                        uint requiredSize;
                        // First call passes no buffer only to learn requiredSize; its failure is
                        // expected and is checked through the last error below.
                        SetupApi.SetupDiGetDeviceInterfaceDetail(setHandle, ref batteryInterfaceData, IntPtr.Zero, 0, out requiredSize, IntPtr.Zero);

                        // Any other error means the detail size is unknown, so this index is
                        // skipped.
                        if (Marshal.GetLastWin32Error() == (int)Win32Defs.ERROR_INSUFFICIENT_BUFFER)
                        {
                            var batteryInterfaceDetails = new SP_DEVICE_INTERFACE_DETAIL_DATA();

                            // Size has to be 5 in the structure for x86 and 8 for x64. Pretty lame.
                            batteryInterfaceDetails.cbSize = IntPtr.Size == 8 ? 8u : (UInt32)(4 + Marshal.SystemDefaultCharSize);

                            // Get the batteryInterfaceDetails
                            if (SetupApi.SetupDiGetDeviceInterfaceDetail(setHandle, ref batteryInterfaceData, ref batteryInterfaceDetails, requiredSize, out requiredSize, IntPtr.Zero))
                            {
                                // Read/write access is requested because battery IOCTLs are sent
                                // on this handle; sharing both lets other processes keep the
                                // device open.
                                IntPtr batteryDeviceHandle = Kernel.CreateFile(
                                       batteryInterfaceDetails.DevicePath,
                                       EFileAccess.GenericRead | EFileAccess.GenericWrite,
                                       EFileShare.Read | EFileShare.Write,
                                       IntPtr.Zero,
                                       ECreationDisposition.OpenExisting,
                                       EFileAttributes.Normal,
                                       IntPtr.Zero);

                                // Only devices whose handle opened are added, and only these
                                // handles are closed.
                                if (batteryDeviceHandle != Win32Defs.INVALID_HANDLE_VALUE)
                                {
                                    var queryInfo = new BATTERY_QUERY_INFORMATION();
                                    uint bytesWritten;

                                    // The device is created before the tag query so that a battery
                                    // without a tag is still listed with just its GUID and path.
                                    var device = new BatteryDevice();
                                    device.DeviceInterfaceGuid = BatteryDevicePropertyParser.ParseDeviceInterfaceGuid(batteryInterfaceData.InterfaceClassGuid);
                                    device.DevicePath = BatteryDevicePropertyParser.ParseDevicePath(batteryInterfaceDetails.DevicePath);

                                    // Get the tag associated with this device. Failure indicates the device is not battery.
                                    if (Kernel.DeviceIoControl(batteryDeviceHandle, (uint)IOCTL_BATTERY.BATTERY_QUERY_TAG, IntPtr.Zero, (UInt32)IntPtr.Size, ref queryInfo.BatteryTag, (UInt32)Marshal.SizeOf(queryInfo.BatteryTag), out bytesWritten, IntPtr.Zero)
                                        && queryInfo.BatteryTag > 0)
                                    {
                                        // Get device information
                                        var batteryInformation = new BATTERY_INFORMATION();
                                        // The tag from this query must be reused in every later
                                        // information and status request for the same battery.
                                        device.BatteryTag = BatteryDevicePropertyParser.ParseBatteryTag(queryInfo.BatteryTag);

                                        // The query still carries its default information level
                                        // here, which is expected to select the
                                        // BATTERY_INFORMATION block.
                                        if (Kernel.DeviceIoControl(
                                            batteryDeviceHandle,
                                            (uint)IOCTL_BATTERY.BATTERY_QUERY_INFORMATION,
                                            ref queryInfo,
                                            (uint)Marshal.SizeOf(queryInfo),
                                            ref batteryInformation,
                                            (uint)Marshal.SizeOf(batteryInformation),
                                            out bytesWritten,
                                            IntPtr.Zero))
                                        {
                                            device.Capabilities = BatteryDevicePropertyParser.ParseCapabilities(batteryInformation.Capabilities);
                                            device.Chemistry = BatteryDevicePropertyParser.ParseChemistry(batteryInformation.Chemistry);
                                            device.CriticalBias = BatteryDevicePropertyParser.ParseCriticalBias(batteryInformation.CriticalBias);
                                            device.CycleCount = BatteryDevicePropertyParser.ParseCycleCount(batteryInformation.CycleCount);
                                            device.DefaultAlert1 = BatteryDevicePropertyParser.ParseDefaultAlert1(batteryInformation.DefaultAlert1);
                                            // DefaultAlert2 is run through the same parser as
                                            // DefaultAlert1.
                                            device.DefaultAlert2 = BatteryDevicePropertyParser.ParseDefaultAlert1(batteryInformation.DefaultAlert2);
                                            device.DesignedCapacity = BatteryDevicePropertyParser.ParseDesignedCapacity(batteryInformation.DesignedCapacity);
                                            device.FullChargedCapacity = BatteryDevicePropertyParser.ParseFullChargedCapacity(
                                                batteryInformation.FullChargedCapacity);
                                            // The raw number is kept beside the parsed form so
                                            // callers can compute, for example, charge percent as
                                            // CapacityValue divided by FullChargedCapacityValue.
                                            device.FullChargedCapacityValue = batteryInformation.FullChargedCapacity;
                                            device.Technology = BatteryDevicePropertyParser.ParseTechnology(
                                                batteryInformation.Technology);

                                            // Prepare wait status structure to get information
                                            var waitStatus = new BATTERY_WAIT_STATUS();
                                            // The status request must carry the same tag as the
                                            // query above.
                                            waitStatus.BatteryTag = queryInfo.BatteryTag;
                                            var batteryStatus = new BATTERY_STATUS();

                                            if (Kernel.DeviceIoControl(
                                                batteryDeviceHandle,
                                                (uint)IOCTL_BATTERY.BATTERY_QUERY_STATUS,
                                                ref waitStatus,
                                                (uint)Marshal.SizeOf(waitStatus),
                                                ref batteryStatus,
                                                (uint)Marshal.SizeOf(batteryStatus),
                                                out bytesWritten,
                                                IntPtr.Zero))
                                            {
                                                device.Capacity = BatteryDevicePropertyParser.ParseCapacity(batteryStatus.Capacity);
                                                // Raw current capacity, kept for arithmetic against
                                                // FullChargedCapacityValue.
                                                device.CapacityValue = batteryStatus.Capacity;
                                                device.PowerState = BatteryDevicePropertyParser.ParsePowerState(batteryStatus.PowerState);
                                                device.Rate = BatteryDevicePropertyParser.ParseRate(batteryStatus.Rate);
                                                device.Voltage = BatteryDevicePropertyParser.ParseVoltage(batteryStatus.Voltage);
                                            }

                                            // Get estimated runtime
                                            uint estimatedRuntime = 0;
                                            // Reusing queryInfo keeps its BatteryTag; only the
                                            // information level changes for each following query.
                                            queryInfo.InformationLevel = BatteryInformationLevel.BatteryEstimatedTime;
                                            if (Kernel.DeviceIoControl(
                                            batteryDeviceHandle,
                                            (uint)IOCTL_BATTERY.BATTERY_QUERY_INFORMATION,
                                            ref queryInfo,
                                            (uint)Marshal.SizeOf(queryInfo),
                                            ref estimatedRuntime,
                                            (uint)Marshal.SizeOf(estimatedRuntime),
                                            out bytesWritten,
                                            IntPtr.Zero))
                                            {
                                                device.EstimatedTime = BatteryDevicePropertyParser.ParseEstimatedTime(estimatedRuntime);
                                            }

                                            // Get current temperature
                                            uint batteryTemperature = 0;
                                            queryInfo.InformationLevel = BatteryInformationLevel.BatteryTemperature;
                                            if (Kernel.DeviceIoControl(
                                            batteryDeviceHandle,
                                            (uint)IOCTL_BATTERY.BATTERY_QUERY_INFORMATION,
                                            ref queryInfo,
                                            (uint)Marshal.SizeOf(queryInfo),
                                            ref batteryTemperature,
                                            (uint)Marshal.SizeOf(batteryTemperature),
                                            out bytesWritten,
                                            IntPtr.Zero))
                                            {
                                                device.Temperature = BatteryDevicePropertyParser.ParseTemperature(batteryTemperature);
                                            }

                                            // The string queries share a fixed 256-byte output
                                            // size; a longer reply makes the call fail and leaves
                                            // the field unset.
                                            var deviceName = new StringBuilder(256);
                                            queryInfo.InformationLevel = BatteryInformationLevel.BatteryDeviceName;
                                            if (Kernel.DeviceIoControl(
                                                batteryDeviceHandle,
                                                (uint)IOCTL_BATTERY.BATTERY_QUERY_INFORMATION,
                                                ref queryInfo,
                                                (uint)Marshal.SizeOf(queryInfo),
                                                deviceName,
                                                256,
                                                out bytesWritten,
                                                IntPtr.Zero))
                                            {
                                                device.DeviceName = BatteryDevicePropertyParser.ParseDeviceName(deviceName);
                                            }

                                            // Get manufacture date
                                            var batteryManufactureDate = new BATTERY_MANUFACTURE_DATE();
                                            queryInfo.InformationLevel = BatteryInformationLevel.BatteryManufactureDate;
                                            if (Kernel.DeviceIoControl(
                                                batteryDeviceHandle,
                                                (uint)IOCTL_BATTERY.BATTERY_QUERY_INFORMATION,
                                                ref queryInfo,
                                                (uint)Marshal.SizeOf(queryInfo),
                                                ref batteryManufactureDate,
                                                (uint)Marshal.SizeOf(batteryManufactureDate),
                                                out bytesWritten,
                                                IntPtr.Zero))
                                            {
                                                device.ManufactureDate = BatteryDevicePropertyParser.ParseManufactureDate(batteryManufactureDate);
                                            }

                                            // Battery manufacturer
                                            var manufactureName = new StringBuilder(256);
                                            queryInfo.InformationLevel = BatteryInformationLevel.BatteryManufactureName;
                                            if (Kernel.DeviceIoControl(
                                                batteryDeviceHandle,
                                                (uint)IOCTL_BATTERY.BATTERY_QUERY_INFORMATION,
                                                ref queryInfo,
                                                (uint)Marshal.SizeOf(queryInfo),
                                                manufactureName,
                                                256,
                                                out bytesWritten,
                                                IntPtr.Zero))
                                            {
                                                device.ManufactureName = BatteryDevicePropertyParser.ParseManufactureName(manufactureName);
                                            }

                                            // Get unique device identifier
                                            var uniqueId = new StringBuilder(256);
                                            queryInfo.InformationLevel = BatteryInformationLevel.BatteryUniqueID;
                                            if (Kernel.DeviceIoControl(
                                                batteryDeviceHandle,
                                                (uint)IOCTL_BATTERY.BATTERY_QUERY_INFORMATION,
                                                ref queryInfo,
                                                (uint)Marshal.SizeOf(queryInfo),
                                                uniqueId,
                                                256,
                                                out bytesWritten,
                                                IntPtr.Zero))
                                            {
                                                device.UniqueId = BatteryDevicePropertyParser.ParseUniqueId(uniqueId);
                                            }

                                            // Get serial number
                                            var serialNumber = new StringBuilder(256);
                                            queryInfo.InformationLevel = BatteryInformationLevel.BatterySerialNumber;
                                            if (Kernel.DeviceIoControl(
                                                batteryDeviceHandle,
                                                (uint)IOCTL_BATTERY.BATTERY_QUERY_INFORMATION,
                                                ref queryInfo,
                                                (uint)Marshal.SizeOf(queryInfo),
                                                serialNumber,
                                                256,
                                                out bytesWritten,
                                                IntPtr.Zero))
                                            {
                                                device.SerialNumber = BatteryDevicePropertyParser.ParseSerialNumber(serialNumber);
                                            }
                                        }
                                    }

                                    // Added even when the tag or information queries failed, so
                                    // fields may be partly filled.
                                    devices.Add(device);
                                    // Closed after each device so handles never accumulate across
                                    // the loop.
                                    Kernel.CloseHandle(batteryDeviceHandle);
                                }
                            }
                        }
                    }
                    else if (Marshal.GetLastWin32Error() == (int)Win32Defs.ERROR_NO_MORE_ITEMS)
                    {
                        break;
                    }
                }

            }

            // Called even when the set handle was invalid.
            SetupApi.SetupDiDestroyDeviceInfoList(setHandle);

            return devices;
        }

    }
}
