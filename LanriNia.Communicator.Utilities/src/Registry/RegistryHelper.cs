/*
 * Reads a registry value as T, and returns default(T) when the key, the subkey or the value is
 * missing.
 */
using Microsoft.Win32;

namespace LanriNia.Communicator.Utilities.Registry
{
	public static class RegistryHelper
	{
		public static T GetValueFromRegistry<T>(RegistryKey key, string subKeyName, string valueName)
		{
			T result;
			// OpenSubKey returns null for a missing subkey, and the overload below turns that null
			// into default(T).
			using (RegistryKey subKey = key.OpenSubKey(subKeyName))
				result = RegistryHelper.GetValueFromRegistry<T>(subKey, valueName);

			return result;
		}

		public static T GetValueFromRegistry<T>(RegistryKey key, string valueName)
		{
			T result = default(T);

			if (key != null)
			{
				object objValue = key.GetValue(valueName);
				if (objValue != null)
				{
					// This is a direct unboxing cast, so a stored value of another type throws
					// InvalidCastException instead of converting.
					result = (T) objValue;
				}
			}
			return result;
		}
	}
}
