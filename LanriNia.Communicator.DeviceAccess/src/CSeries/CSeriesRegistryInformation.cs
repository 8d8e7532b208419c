/*
 * Answers the identification questions of ICSeriesRegistryInformation by reading string values
 * under the machine's OEMInformation registry key and comparing each with a fixed text. Every
 * query opens the key afresh. A missing key, a missing or non-string value, a mismatch or an
 * exception all give false.
 */
using System;
using Microsoft.Win32;
using LanriNia.Communicator.DeviceAccess.Util;

namespace LanriNia.Communicator.DeviceAccess.CSeries
{
    internal class CSeriesRegistryInformation : ICSeriesRegistryInformation
    {
        public bool ProductTypeIsCseries()
        {
            return IsValuePresent("ProductType", "C-Series");
        }

        public bool ManufaturerIsTobii()
        {
            return IsValuePresent("Manufacturer", "Tobii Technology");
        }

        public bool ProductModelIsC12()
        {
            return IsValuePresent("ProductModel", "C12");
        }

        public bool ProductModelIsC15()
        {
            return IsValuePresent("ProductModel", "C15");
        }

        public bool ProductModelIsC18()
        {
            return IsValuePresent("ProductModel", "C18");
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive, so a ProductModel of c12 does not match
        /// C12.
        /// </summary>
        private bool IsValuePresent(string name, string value)
        {
            try
            {
                using (
                    RegistryKey productTypeKey =
                        Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\OEMInformation")
                    )
                {
                    if (productTypeKey != null)
                    {
                        // The as cast turns a value of another registry type, such as a DWORD,
                        // into null, which never equals the non-null expected text.
                        string productType = productTypeKey.GetValue(name) as string;
                        if (productType == value)
                        {
                            return true;
                        }
                    }
                }
            }
            catch
            {
                // Exceptions, such as a security exception when the key cannot be opened, are
                // logged with the value name and swallowed, so the check simply fails.
                Logger.Instance.Error("Exception caught while checking OEMInformation in registry: " + name);
            }

            return false;
        }
    }
}
