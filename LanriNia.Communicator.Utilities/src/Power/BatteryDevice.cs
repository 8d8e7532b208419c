using System;

namespace LanriNia.Communicator.Utilities.Power
{
	/// <summary>
	/// Battery readings held as display strings, plus raw capacity numbers for the percentage;
	/// numeric fields start at uint.MaxValue, meaning unknown.
	/// </summary>
	public class BatteryDevice
	{
		#region initialization methods
		public BatteryDevice()
		{
		}
		#endregion

		/// <summary>
		/// Considered equal if <c>DeviceName</c>s match.
		/// </summary>
		public override bool Equals(object obj)
		{
			BatteryDevice other = obj as BatteryDevice;

			if (other == null)
				return false;

			// Throws if DeviceName has been set to null, as does GetHashCode.
			if (DeviceName.Equals(other.DeviceName))
				return true;

			return false;
		}

		/// <summary>
		/// Must stay consistent with Equals, which compares only DeviceName.
		/// </summary>
		public override int GetHashCode()
		{
			return DeviceName.GetHashCode();
		}

		public string DeviceInterfaceGuid
		{
			get { return _deviceInterfaceGuid; }
			set { _deviceInterfaceGuid = value; }
		}

		public string DevicePath
		{
			get { return _devicePath; }
			set { _devicePath = value; }
		}

		public string BatteryTag
		{
			get { return _batteryTag; }
			set { _batteryTag = value; }
		}

		public string Chemistry
		{
			get { return _chemistry; }
			set { _chemistry = value; }
		}

		public string Capabilities
		{
			get { return _capabilities; }
			set { _capabilities = value; }
		}

		public string CriticalBias
		{
			get { return _criticalBias; }
			set { _criticalBias = value; }
		}

		public string CycleCount
		{
			get { return _cycleCount; }
			set { _cycleCount = value; }
		}

		public string DefaultAlert1
		{
			get { return _defaultAlert1; }
			set { _defaultAlert1 = value; }
		}

		public string DefaultAlert2
		{
			get { return _defaultAlert2; }
			set { _defaultAlert2 = value; }
		}

		public string DesignedCapacity
		{
			get { return _designedCapacity; }
			set { _designedCapacity = value; }
		}

		public string FullChargedCapacity
		{
			get { return _fullChargedCapacity; }
			set { _fullChargedCapacity = value; }
		}

		public uint FullChargedCapacityValue
		{
			get { return _fullChargedCapacityValue; }
			set { _fullChargedCapacityValue = value; }
		}

		public string Technology
		{
			get { return _technology; }
			set { _technology = value; }
		}

		public string Capacity
		{
			get { return _capacity; }
			set { _capacity = value; }
		}

		public uint CapacityValue
		{
			get { return _capacityValue; }
			set { _capacityValue = value; }
		}

		public string PowerState
		{
			get { return _powerState; }
			set { _powerState = value; }
		}

		public string Rate
		{
			get { return _rate; }
			set { _rate = value; }
		}

		public string Voltage
		{
			get { return _voltage; }
			set { _voltage = value; }
		}

		public string EstimatedTime
		{
			get { return _estimatedTime; }
			set { _estimatedTime = value; }
		}

		public string Temperature
		{
			get { return _temperature; }
			set { _temperature = value; }
		}

		public string DeviceName
		{
			get { return _deviceName; }
			set { _deviceName = value; }
		}

		public string ManufactureDate
		{
			get { return _manufactureDate; }
			set { _manufactureDate = value; }
		}

		public string ManufactureName
		{
			get { return _manufactureName; }
			set { _manufactureName = value; }
		}

		public string UniqueId
		{
			get { return _uniqueId; }
			set { _uniqueId = value; }
		}

		public string SerialNumber
		{
			get { return _serialNumber; }
			set { _serialNumber = value; }
		}

		#region Custom
		/// <summary>
		/// Returns the percent capacity left for the battery. Calculated as Capacity/FullChargedCapacity.
		/// Returns -1 if calculation is invalid.
		/// </summary>
		public int PercentCapacityLeft
		{
			// Rounds up, e.g. capacity 4321 of 8642 gives 50, 4322 gives 51; yields -1 when the
			// full-charge value is 0.
			get
			{
				int percentCapacity = -1;
				uint fullChargedCapacity = this.FullChargedCapacityValue;

				// The unknown marker uint.MaxValue is not excluded here, so check IsValid first.
				if (fullChargedCapacity != 0)
				{
					uint capacity = this.CapacityValue;
					// Can exceed 100 when the reported capacity is above the full-charge capacity.
					percentCapacity = (int) Math.Ceiling(100.0 * ((double) capacity) / ((double) fullChargedCapacity));
				}
				return percentCapacity;
			}
		}

		/// <summary>
		/// Returns false if the device name or battery tag is empty or if
		/// <c>FullChargedCapacityValue</c> or <c>CapacityValue</c> is unknown.
		/// If not, returns true.
		/// </summary>
		public bool IsValid
		{
			get
			{
				if (string.IsNullOrEmpty(this.DeviceName))
					return false;

				if (string.IsNullOrEmpty(this.BatteryTag))
					return false;

				if (this.CapacityValue == uint.MaxValue)
					return false;

				if (this.FullChargedCapacityValue == uint.MaxValue)
					return false;

				return true;
			}
		}
		#endregion
		/// <summary>
		/// Device interface GUID.
		/// Type: <c>String</c>
		/// </summary>
		string _deviceInterfaceGuid = string.Empty;
		/// <summary>
		/// Device path.
		/// Type: <c>String</c>
		/// </summary>
		string _devicePath = string.Empty;
		/// <summary>
		/// Battery tag.
		/// Type: <c>String</c>
		/// </summary>
		string _batteryTag = string.Empty;
		/// <summary>
		/// Battery chemistry.
		/// Type: <c>String</c>
		/// </summary>
		string _chemistry = string.Empty;
		/// <summary>
		/// Battery capabilities.
		/// Type: <c>String</c>
		/// </summary>
		string _capabilities = string.Empty;
		/// <summary>
		/// Critical bias.
		/// Type: <c>String</c>
		/// </summary>
		string _criticalBias = string.Empty;
		/// <summary>
		/// Cycle count.
		/// Type: <c>String</c>
		/// </summary>
		string _cycleCount = string.Empty;
		/// <summary>
		/// Default alert 1.
		/// Type: <c>String</c>
		/// </summary>
		string _defaultAlert1 = string.Empty;
		/// <summary>
		/// Default alert 2.
		/// Type: <c>String</c>
		/// </summary>
		string _defaultAlert2 = string.Empty;
		/// <summary>
		/// Designed capacity.
		/// Type: <c>String</c>
		/// </summary>
		string _designedCapacity = string.Empty;
		/// <summary>
		/// Full charged capacity.
		/// Type: <c>String</c>
		/// </summary>
		string _fullChargedCapacity = string.Empty;
		/// <summary>
		/// Full charged capacity.
		/// Type: <c>uint</c>
		/// </summary>
		uint _fullChargedCapacityValue = uint.MaxValue;
		/// <summary>
		/// Technology.
		/// Type: <c>String</c>
		/// </summary>
		string _technology = string.Empty;
		/// <summary>
		/// Capacity.
		/// Type: <c>String</c>
		/// </summary>
		string _capacity = string.Empty;
		/// <summary>
		/// Capacity.
		/// Type: <c>uint</c>
		/// </summary>
		uint _capacityValue = uint.MaxValue;
		/// <summary>
		/// Power state.
		/// Type: <c>String</c>
		/// </summary>
		string _powerState = string.Empty;
		/// <summary>
		/// Rate.
		/// Type: <c>String</c>
		/// </summary>
		string _rate = string.Empty;
		/// <summary>
		/// Voltage.
		/// Type: <c>String</c>
		/// </summary>
		string _voltage = string.Empty;
		/// <summary>
		/// Estimated time.
		/// Type: <c>String</c>
		/// </summary>
		string _estimatedTime = string.Empty;
		/// <summary>
		/// Temperature.
		/// Type: <c>String</c>
		/// </summary>
		string _temperature = string.Empty;
		/// <summary>
		/// Device name.
		/// Type: <c>String</c>
		/// </summary>
		string _deviceName = string.Empty;
		/// <summary>
		/// Manufacture date.
		/// Type: <c>String</c>
		/// </summary>
		string _manufactureDate = string.Empty;
		/// <summary>
		/// Manufacture name.
		/// Type: <c>String</c>
		/// </summary>
		string _manufactureName = string.Empty;
		/// <summary>
		/// Unique id.
		/// Type: <c>String</c>
		/// </summary>
		string _uniqueId = string.Empty;
		/// <summary>
		/// Serial number.
		/// Type: <c>String</c>
		/// </summary>
		string _serialNumber = string.Empty;

	}
}
