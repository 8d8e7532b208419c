/*
 * Holds what is known about one GSM device: the port it uses, the identity strings it reports, and
 * flags that change how it is set up. DisregardCallInProgressStatus is derived from the
 * manufacturer and model rather than stored.
 */
using System;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.GSM.ATLib;

namespace LanriNia.Communicator.GSM
{
	public class GSMDeviceInfo
	{
		private string _model = string.Empty;
		private string _manufacturer = string.Empty;
		private string _revision = string.Empty;
		private string _serialNumber = string.Empty;

		private bool _delayInitialization = true;
		/// <summary>
		/// Defaults to -1 until a port is assigned.
		/// </summary>
		private int _comPort = -1;

        private bool _longInitialization = false;

        /// <summary>
        /// Null until a value is assigned.
        /// </summary>
        private string _ateCommandID = null;

		public int ComPort
		{
			get{return this._comPort;}
			set{this._comPort = value;}
		}

		public bool DelayInitialization
		{
			get{return _delayInitialization;}
			set{_delayInitialization = value;}
		}

        private bool _supportsListCurrentCalls = false;
        public bool SupportsListCurrentCalls
        {
            get { return _supportsListCurrentCalls; }
            set { _supportsListCurrentCalls = value; }
        }

        public string Model
        {
            get { return this._model; }
            set { this._model = value; }
        }

        public string Manufacturer
        {
            get { return this._manufacturer; }
            set { this._manufacturer = value; }
        }

        public string Revision
        {
            get { return this._revision; }
            set { this._revision = value; }
        }

        public string SerialNumber
        {
            get { return this._serialNumber; }
            set { this._serialNumber = value; }
        }

        public string ATECommandID
        {
            get { return this._ateCommandID; }
            set { this._ateCommandID = value; }
        }

        public bool LongInitialization
        {
            get { return this._longInitialization; }
            set { this._longInitialization = value; }
        }

        /// <summary>
        /// Compares lower-cased strings exactly, so "Siemens" with "MC55" gives true while "Siemens
        /// AG" gives false. Only the two listed manufacturer and model pairs return true.
        /// Manufacturer and Model must not be null, or ToLower throws.
        /// </summary>
        public bool DisregardCallInProgressStatus
        {
            get
            {
                if (((_manufacturer.ToLower().CompareTo("sierra wireless inc") == 0) &&
                     (_model.ToLower().CompareTo("ac775") == 0)))
                {
                    return true;
                }
                else if (((_manufacturer.ToLower().CompareTo("siemens") == 0) &&
                     (_model.ToLower().CompareTo("mc55") == 0)))
                {
                    return true;
                }

                return false;
            }
        }

  	}
}
