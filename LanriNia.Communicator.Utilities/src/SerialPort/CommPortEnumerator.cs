/*
 * Finds COM ports by name and tests whether a given port can be opened. Names come from two
 * sources: the CommStudio SaxComm port list and System.IO.Ports.SerialPort.GetPortNames.
 * GetComPortAvailability checks the first source and falls back to the second, then tries to open
 * the port unless skipOpen is set. GetPortNames merges both sources into one map keyed by port
 * number, using ExtractPortNumber for the CommStudio names, and returns them in ascending order up
 * to MaxComPort.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using CommStudio;
using System.Globalization;

namespace LanriNia.Communicator.Utilities.SerialPort
{
    public class CommPortEnumerator
    {
        /// <summary>
        /// Highest port number GetPortNames reports; higher-numbered ports are left out of its
        /// result.
        /// </summary>
        public const int MaxComPort = 128;
        private static CommPortEnumerator _instance = null;

        public static CommPortEnumerator Instance
        {
            get
            {
                // The instance is created lazily with no lock, but the class has no instance
                // fields, so every instance behaves the same.
                if (_instance == null) { _instance = new CommPortEnumerator(); }
                return _instance;
            }
        }

        public ComPortAvailability GetComPortAvailability(int portNumber)
        {
            // This overload always opens the port to test it.
            return this.GetComPortAvailability(portNumber, false);
        }

        public ComPortAvailability GetComPortAvailability(int portNumber, Boolean skipOpen)
        {
            SaxComm objSaxComm = new SaxComm();
            CommStudio.CommPort commPorts = objSaxComm.CommPorts;
            Boolean fIsPortFound = false;

            foreach (string commPort in commPorts)
            {
                // The CommStudio name is upper-cased and compared whole with the requested name,
                // e.g. "com3" matches port 3.
                if (commPort.ToUpper().Equals("COM" + portNumber.ToString(CultureInfo.CurrentCulture)))
                {
                    fIsPortFound = true;
                    break;
                }
            }

            if (fIsPortFound == false)
            {
                // The second source is read only when CommStudio did not list the port.
                string[] portNames = System.IO.Ports.SerialPort.GetPortNames();

                foreach (string portName in portNames)
                {
                    if (portName.ToUpper().StartsWith("COM" + portNumber.ToString(CultureInfo.CurrentCulture)))
                    {
                        fIsPortFound = true;
                        break;
                    }
                }
            }

            // With skipOpen the port is never opened, so a port that is present is reported as
            // UnknownUnaccessible instead of available or busy.
            if (skipOpen == true)
            {
                if (fIsPortFound == true)
                {
                    return (ComPortAvailability.UnknownUnaccessible);
                }
                else
                {
                    return (ComPortAvailability.NotFound);
                }
            }

            Boolean fIsPortAvailable = false;
            //Let's do the RS232 com port checking if it is present at all.
            if (fIsPortFound == true)
            {
                System.IO.Ports.SerialPort objCommPort = new System.IO.Ports.SerialPort();
                objCommPort.PortName = "COM" + portNumber.ToString(CultureInfo.CurrentCulture);

                // Availability means Open succeeds, and any exception counts as unavailable. Close
                // and Dispose then run in either case.
                try
                {
                    objCommPort.Open();
                    fIsPortAvailable = true;
                }
                catch
                {
                    fIsPortAvailable = false;
                }
                objCommPort.Close();
                objCommPort.Dispose();
            }

            if (fIsPortFound == false)
            {
                return (ComPortAvailability.NotFound);
            }
            else if (fIsPortAvailable == true)
            {
                return (ComPortAvailability.FoundAndAvailable);
            }
            else if (fIsPortAvailable == false)
            {
                return (ComPortAvailability.FoundButUnavailable);
            }
            else
            {
                return (ComPortAvailability.UnknownUnaccessible);
            }
        }

        /// <summary>
        /// Returns the first run of digits in the string, or 0 when there is none or it does not
        /// fit an Int32. For "COM12 (USB)", IndexOfAny gives 3 and the loop stops at the space with
        /// numberEnd 2, so Substring(3, 2) yields 12. With no digit, numberPos is -1, and Substring
        /// throws ArgumentOutOfRangeException, which maps to 0. An empty string returns 0 at once.
        /// </summary>
        public Int32 ExtractPortNumber(string comPort)
        {
            Int32 portNumber = 0; //Set invalid values.

            if (comPort.Length > 0)
            {
                try
                {
                    //Locate the first or next number in the string
                    char[] numbers = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
                    Int32 numberPos = comPort.IndexOfAny(numbers);

                    int numberEnd = 1;
                    // numberEnd starts at 1 because the character at numberPos is already a digit;
                    // it grows while the following characters are digits.
                    for (; numberPos + numberEnd < comPort.Length; numberEnd++)
                    {
                        if (!Char.IsDigit(comPort[numberPos + numberEnd]))
                            break;
                    }

                    portNumber = System.Convert.ToInt32(comPort.Substring(numberPos, numberEnd));
                }
                catch (FormatException)
                {
                    portNumber = 0; //Set invalid values.
                }
                catch (OverflowException)
                {
                    portNumber = 0; //Set invalid values.
                }
                catch (ArgumentOutOfRangeException)
                {
                    portNumber = 0; //Set invalid values.
                }
            }
            return portNumber;
        }

        public String[] GetPortNames()
        {
            SaxComm objSaxComm = new SaxComm();
            CommStudio.CommPort commPorts = objSaxComm.CommPorts;
            String[] serialPortNames = System.IO.Ports.SerialPort.GetPortNames();

            Dictionary<Int32, String> comPorts = new Dictionary<int, string>();

            foreach (string commPort in commPorts)
            {
                // Only CommStudio names that start with "COM" followed directly by a digit are
                // kept.
                if (commPort.StartsWith("COM"))
                {
                    if (commPort.Length > 3 && Char.IsDigit(commPort[3]))
                    {
                        Int32 comNumber = ExtractPortNumber(commPort);
                        comPorts.Add(comNumber, commPort);
                    }
                }
            }

            foreach (string port in serialPortNames)
            {
                Int32 lastPortNumber = 0;
                // Parses longer and longer prefixes of the text after the first three characters
                // and keeps the last one that parses. For "COM15" it tries "1" and then "15",
                // giving 15; trailing non-digits fail to parse and leave the last good value.
                for (int i = 1; i <= port.Length - 3; i++)
                {
                    Int32 portNumber = 0;
                    string tmpStr = port.Substring(3, i);
                    if (Int32.TryParse(tmpStr, out portNumber))
                    {
                        lastPortNumber = portNumber;
                    }
                }

                // For the same number, a CommStudio entry takes precedence over this one. Zero or
                // negative results are discarded.
                if (lastPortNumber > 0 && !comPorts.ContainsKey(lastPortNumber))
                {
                    string comPort = String.Format("COM{0}", lastPortNumber);
                    comPorts.Add(lastPortNumber, comPort);
                }
            }

            List<String> sortedList = new List<String>();

            // Walking from 1 to MaxComPort both sorts the names by number and drops numbers
            // outside that range, including a 0 from ExtractPortNumber.
            for (int i = 1; i <= MaxComPort; i++)
            {
                if (comPorts.ContainsKey(i))
                {
                    sortedList.Add(comPorts[i]);
                }
            }

            return (sortedList.ToArray());
        }
    }

}
