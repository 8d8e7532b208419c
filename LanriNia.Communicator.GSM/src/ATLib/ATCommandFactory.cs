/*
 * Hands out new AT command objects through one shared instance that is created on first use. Each
 * Generate method returns a fresh command on every call. The echo command's class is picked from
 * the echo command ID stored in the device info.
 */
using System;

namespace LanriNia.Communicator.GSM.ATLib
{
    class ATCommandFactory
    {
        #region Singleton

        /// <summary>
        /// Stays null until Instance is first read.
        /// </summary>
        private static ATCommandFactory _instance;

        private ATCommandFactory()
        {

        }

        internal static ATCommandFactory Instance
        {
            get
            {
                // Creates the instance on the first access; every later read returns that same
                // object.
                if (_instance == null)
                {
                    _instance = new ATCommandFactory();
                }
                return _instance;
            }
        }

        #endregion

        internal ATOKCommand GenerateATOKCommand()
        {
            return new ATOKCommand();
        }


        internal RequestManufacturerIdentifictaionCommand
            GenerateRequestManufacturerIdentificationCommand()
        {
            return new RequestManufacturerIdentifictaionCommand();
        }

        internal RequestModelIdentificationCommand
            GenerateRequestModelIdentificationCommand()
        {
            return new RequestModelIdentificationCommand();
        }

        internal RequestCompleteCapabilitiesListCommand
            GenerateRequestCompleteCapabilitiesListCommand()
        {
            return new RequestCompleteCapabilitiesListCommand();
        }

        internal RequestRevisionIdentificationCommand
            GenerateRequestRevisionIdentificationCommand()
        {
            return new RequestRevisionIdentificationCommand();
        }

        public RequestProductSerialNumberIdentificationCommand
            GenerateRequestProductSerialNumberIdentificationCommand()
        {
            return new RequestProductSerialNumberIdentificationCommand();
        }


        /// <summary>
        /// Picks the echo command class whose CommandID equals gSMDeviceInfo.ATECommandID, e.g.
        /// "ATE=0" yields SetEchoCommand2 and "ATE0" yields SetEchoCommand.
        /// </summary>
        internal SetEchoCommand GenerateSetEchoCommand(
                                         GSMDeviceInfo gSMDeviceInfo)
        {
            if (gSMDeviceInfo.ATECommandID == SetEchoCommand.CommandID)
            {
                return new SetEchoCommand();
            }

            if (gSMDeviceInfo.ATECommandID == SetEchoCommand2.CommandID)
            {
                return new SetEchoCommand2();
            }
            // An ID that matches neither class, null or empty included, ends here with
            // ArgumentException, so the device info must already hold one of the two CommandID
            // values.
            throw new ArgumentException();
        }
    }
}
