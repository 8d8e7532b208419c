using System;
using System.Text;
using LanriNia.Communicator.Utilities.Win32;

namespace LanriNia.Communicator.Utilities.Power
{
	internal static class BatteryDevicePropertyParser
	{
		#region Battery Device Properties

		/// <summary>
		/// # Supported Property SP_DEVICE_INTERFACE_DRIVERKEYNAME.
		/// # Device Interface GUID
		/// # See interface class GUID in batclass.
		/// ## Values
		/// Guid: Interface Class GUID
		/// </summary>
		public static string ParseDeviceInterfaceGuid(Guid interfaceClassGuid)
		{
			return interfaceClassGuid.ToString();
		}

		/// <summary>
		/// # Supported Property SP_DEVICE_INTERFACE_DETAIL_DATA(A/W).
		/// # Device path string of the battery device. UNICODE and ANSI format use
		/// # by SP_DEVICE_INTERFACE_DETAIL_DATA.DevicePath.
		/// # ## Value
		/// # Type: <c>String</c>
		/// </summary>
		public static string ParseDevicePath(string devicePath)
		{
			return devicePath;
		}

		/// <summary>
		/// # Battery Information Query Settings for the tag of the battery.
		/// # Battery Tag
		/// # Tag of the battery device. Use in to identified individual battery and
		/// # required for most queries. 0 is an invalid value.
		/// 
		/// # BatteryInformation
		/// # Mapping: BATTERY_INFORMATION.BatteryTag = 0
		/// 
		/// # ## Value
		/// # Type: unsigned long
		/// </summary>
		public static string ParseBatteryTag(UInt32 batteryTag)
		{
			return batteryTag.ToString();
		}

		/// <summary>
		/// # [INPUT|OUTPUT] Type: ULONG: Battery Information Query.
		/// # Battery Chemistry
		/// # BatteryInformation Valid
		/// 
		/// # BatteryInformation
		/// # Mapping: BATTERY_INFORMATION.Chemistry[BATTERY_CHEMISTRY_ID_LENGTH];
		/// # Type: <c>UCHAR[BATTERY_CHEMISTRY_ID_LENGTH]</c>
		/// 
		/// # From Structure BATTERY_INFORMATION
		/// # Description: Battery chemistry
		/// # List of 4-character string identifiers
		/// # PbAc Lead acid
		/// # LION Lithium ion
		/// # NiCd Nickel Cadmium
		/// # NiMH Nickel Metal Hydride
		/// # NiZn Nickel zinc
		/// # RAM Rechargeable Alkaline-Mangnanese
		/// # ## Value
		/// # 4-chars string
		/// </summary>
		public static string ParseChemistry(Byte[] chemistry)
		{
			// Returns all bytes including any trailing zero bytes as characters.
			return new System.Text.ASCIIEncoding().GetString(chemistry);
		}

		/// <summary>
		/// # [INPUT|OUTPUT] Type: ULONG: Battery Information Query.
		/// # Battery Capabilities
		/// # BatteryInformation Valid
		/// 
		/// # BatteryInformation
		/// # Mapping: BATTERY_INFORMATION.Capabilities. 
		/// # Type: <c>UCHAR</c>
		/// </summary>
		public static string ParseCapabilities(UInt32 capabilities)
		{
			StringBuilder cap = new StringBuilder();
			// Flags are listed from high bit to low; every entry but the last one ends with a
			// separator.
			if ((capabilities & 0x80000000u) != 0)
			{
				cap.Append("BATTERY_SYSTEM_BATTERY");
				cap.Append(";");
			}

			if ((capabilities & 0x40000000u) != 0)
			{
				cap.Append("BATTERY_CAPACITY_RELATIVE");
				cap.Append(";");
			}

			if ((capabilities & 0x20000000u) != 0)
			{
				cap.Append("BATTERY_IS_SHORT_TERM");
				cap.Append(";");
			}

			if ((capabilities & 0x00000004u) != 0)
			{
				cap.Append("BATTERY_SET_RESUME_SUPPORTED");
				cap.Append(";");
			}

			if ((capabilities & 0x00000002u) != 0)
			{
				cap.Append("BATTERY_SET_DISCHARGE_SUPPORTED");
				cap.Append(";");
			}

			if ((capabilities & 0x00000001u) != 0)
			{
				// No separator after the last flag, but earlier ones always get one, so the result
				// can end in ";" when this bit is clear.
				cap.Append("BATTERY_SET_CHARGE_SUPPORTED");
			}

			return cap.ToString();
		}

		/// <summary>
		/// # [INPUT|OUTPUT] Type: ULONG: Battery Information Query.
		/// # Battery Critical Bias
		/// # BatteryInformation Valid
		/// 
		/// # BatteryInformation
		/// # Mapping: BATTERY_INFORMATION.CriticalBias
		/// # Type: <c>ULONG</c>
		/// </summary>
		public static string ParseCriticalBias(UInt32 criticalBias)
		{
			return criticalBias.ToString() + " [mWh]";
		}

		/// <summary>
		/// # [OUTPUT] Type: ULONG: Battery Information Query.
		/// # Battery Cycle Count
		/// # BatteryInformation Valid
		/// 
		/// # BatteryInformation
		/// # Mapping: BATTERY_INFORMATION.CycleCount
		/// # Type: <c>ULONG</c>
		/// </summary>
		public static string ParseCycleCount(UInt32 cycleCount)
		{
			return cycleCount.ToString();
		}

		/// <summary>
		/// # [INPUT|OUTPUT] Type: ULONG: Battery Information Query.
		/// # Battery Default Alert1
		/// # BatteryInformation Valid
		/// 
		/// # BatteryInformation
		/// # Mapping: BATTERY_INFORMATION.DefaultAlert1
		/// # Type: <c>ULONG</c>
		/// </summary>
		public static string ParseDefaultAlert1(UInt32 defaultAlert1)
		{
			return defaultAlert1.ToString() + " [mWh]";
		}

		/// <summary>
		/// # [INPUT|OUTPUT] Type: ULONG: Battery Information Query.
		/// # Battery Default Alert2
		/// # BatteryInformation Valid
		/// 
		/// # BatteryInformation
		/// # Mapping: BATTERY_INFORMATION.DefaultAlert2
		/// # Type: <c>ULONG</c>
		/// </summary>
		public static string ParseDefaultAlert2(UInt32 defaultAlert2)
		{
			return defaultAlert2.ToString() + " [mWh]";
		}

		/// <summary>
		/// # [INPUT|OUTPUT] Type: ULONG: Battery Information Query.
		/// # Battery Designed Capacity
		/// # BatteryInformation Valid
		/// 
		/// # BatteryInformation
		/// # Mapping: BATTERY_INFORMATION.DesignedCapacity
		/// # Type: <c>ULONG</c>
		/// </summary>
		public static string ParseDesignedCapacity(UInt32 designedCapacity)
		{
			return designedCapacity.ToString() + " [mWh]";
		}

		/// <summary>
		/// # [INPUT|OUTPUT] Type: ULONG: Battery Information Query.
		/// # Battery Full-Charged Capacity
		/// # BatteryInformation Valid
		/// 
		/// # BatteryInformation
		/// # Mapping: BATTERY_INFORMATION.FullChargedCapacity
		/// # Type: <c>ULONG</c>
		/// </summary>
		public static string ParseFullChargedCapacity(UInt32 fullChargedCapacity)
		{
			return fullChargedCapacity.ToString() + " [mWh]";
		}

		/// <summary>
		/// # [INPUT|OUTPUT] Type: ULONG: Battery Information Query. Battery Technology
		/// # BatteryInformation Valid
		/// 
		/// # BatteryInformation
		/// # Mapping: BATTERY_INFORMATION.Technology
		/// # Type: <c>UCHAR</c>
		/// 
		/// # From Structure BATTERY_INFORMATION
		/// # Description:
		/// # If TRUE, the battery is rechargeable.
		/// # If FALSE, the battery is non-rechargeable
		/// # ## Value
		/// # Type: <c>Byte</c>
		/// </summary>
		public static string ParseTechnology(Byte technology)
		{
			if (technology == 0)
			{
				return "Primary - Non rechargable battery";
			}
			else
			{
				return "Secondary - Rechargable battery";
			}
		}

		/// <summary>
		/// # [OUTPUT] Type: ULONG: Battery Status
		/// # Battery Capacity/Remaining Capacity
		/// </summary>
		public static string ParseCapacity(UInt32 capacity)
		{
			// uint.MaxValue marks an unknown capacity.
			if (capacity == uint.MaxValue)
			{
				return "Capacity Unknown";
			}
			return capacity.ToString() + " [mWh]";
		}

		/// <summary>
		/// # [OUTPUT] Type: ULONG: Battery Status.
		/// # Battery Power State
		/// </summary>
		public static string ParsePowerState(UInt32 powerState)
		{
			StringBuilder pwr = new StringBuilder();
			// Same separator rule as capabilities: trailing ";" unless the critical bit is set.
			if ((powerState & 0x00000001u) != 0)
			{
				pwr.Append("BATTERY_POWER_ON_LINE = AC Line");
				pwr.Append(";");
			}
			if ((powerState & 0x00000002u) != 0)
			{
				pwr.Append("BATTERY_DISCHARGING");
				pwr.Append(";");
			}
			if ((powerState & 0x00000004u) != 0)
			{
				pwr.Append("BATTERY_CHARGING");
				pwr.Append(";");
			}
			if ((powerState & 0x00000008u) != 0)
			{
				pwr.Append("BATTERY_CRITICAL");
			}

			return pwr.ToString();
		}

		/// <summary>
		/// # [OUTPUT] Type: ULONG: Battery Status.
		/// # Battery Rate.
		/// # The charge or discharge rate. BATTERY_UNKNOWN_RATE (0x80000000) indicates
		/// # the rate is unknown.
		/// # For charging, Rate is positive. For discharging, Rate is negative.
		/// 
		/// # Mapping: BATTERY_STATUS.Rate
		/// # Type: liLONG
		/// </summary>
		public static string ParseRate(Int32 rate)
		{
			// int.MinValue is the 0x80000000 unknown-rate marker read as a signed value.
			if (rate == int.MinValue)
			{
				return "Rate Unknown";
			}
			return rate.ToString() + " [mW]";
		}

		/// <summary>
		/// # [OUTPUT] Type: ULONG: Battery Status. Battery Voltage.
		/// # Mapping: BATTERY_STATUS.Voltage
		/// # Type: ULONG
		/// </summary>
		public static string ParseVoltage(UInt32 voltage)
		{
			if (voltage == uint.MaxValue)
			{
				return "Voltage Unknown";
			}
			return voltage.ToString() + " [mV]";
		}

		/// <summary>
		/// # [INPUT] Type: ULONG: Battery Status
		/// # Battery estimated time
		/// # If DischargeRate indicates charging, BATTERY_UNKNOWN_TIME (0x80000000)
		/// # indicates the battery is charging.
		/// # If AC power is on line, BATTERY_UNKNOWN_TIME indicates that the battery is
		/// # not being discharged.
		/// # If DischargeRate indicates no discharge or charge, BATTERY_UNKNOWN_TIME
		/// # indicates the battery rate is zero.
		/// 
		/// # Mapping: BATTERY_WAIT_STATUS.Timeout
		/// # Type: ULONG
		/// </summary>
		public static string ParseEstimatedTime(UInt32 estimatedTime)
		{
			// 0x80000000 marks an unknown time; other values are shown as seconds.
			if (estimatedTime == 0x80000000u)
			{
				return "Estimated Time Unknown";
			}
			return estimatedTime.ToString() + " [s]";
		}

		/// <summary>
		/// # Battery temperature in tenths of a kelvin (0C == 2731),
		/// # returned in whole degrees Celsius.
		/// </summary>
		public static string ParseTemperature(UInt32 temperature)
		{
			// Truncates toward zero, e.g. 2981 gives 298.1 - 273.15 = 24.95, shown as 24.
			return (((int) ((float) temperature/10.0f - 273.15f))).ToString();
		}

		/// <summary>
		/// # [INPUT|OUTPUT] Type: ULONG: Battery Information Query. Battery Device Name
		/// # BatteryInformation Valid
		/// # Mapping: BATTERY_QUERY_INFORMATION.BufferSize(ULONG) + BATTERY_QUERY_INFORMATION.AtRate(ULONG)
		/// </summary>
		public static string ParseDeviceName(StringBuilder deviceName)
		{
			return deviceName.ToString();
		}

		/// <summary>
		/// # [INPUT|OUTPUT] Type: ULONG: Battery Information Query. Battery Manufacture Date
		/// # BatteryInformation Valid
		/// # Mapping: BATTERY_QUERY_INFORMATION.BufferSize(ULONG) + BATTERY_QUERY_INFORMATION.AtRate(ULONG)
		/// </summary>
		public static string ParseManufactureDate(SetupApi.BATTERY_MANUFACTURE_DATE date)
		{
			// No zero padding, e.g. 2010/3/7.
			return date.Year.ToString() + "/" + date.Month.ToString() + "/" + date.Day.ToString();
		}

		/// <summary>
		/// # [INPUT|OUTPUT] Type: ULONG: Battery Information Query. Battery Manufacture Name
		/// # BatteryInformation Valid
		/// # Mapping: BATTERY_QUERY_INFORMATION.BufferSize(ULONG) + BATTERY_QUERY_INFORMATION.AtRate(ULONG)
		/// </summary>
		public static string ParseManufactureName(StringBuilder manufactureName)
		{
			return manufactureName.ToString();
		}

		/// <summary>
		/// # [INPUT|OUTPUT] Type: ULONG: Battery Information Query. Battery Unique ID
		/// # BatteryInformation Valid
		/// # Mapping: BATTERY_QUERY_INFORMATION.BufferSize(ULONG) + BATTERY_QUERY_INFORMATION.AtRate(ULONG)
		/// </summary>
		public static string ParseUniqueId(StringBuilder uniqueId)
		{
			return uniqueId.ToString();
		}

		/// <summary>
		/// # [INPUT|OUTPUT] Type: ULONG: Battery Information Query. Battery Serial Number
		/// # BatteryInformation Valid
		/// # Mapping: BATTERY_QUERY_INFORMATION.BufferSize(ULONG) + BATTERY_QUERY_INFORMATION.AtRate(ULONG)
		/// </summary>
		public static string ParseSerialNumber(StringBuilder serialNumber)
		{
			return serialNumber.ToString();
		}
		#endregion
	}
}
