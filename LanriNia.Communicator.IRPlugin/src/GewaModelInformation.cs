/*
 * Describes one transceiver model to the device layer. It supplies a fixed model ID, which also
 * serves as its display text, and five capability flags, all true. It also acts as a factory that
 * builds a GewaModel.
 */
using LanriNia.Communicator.DeviceAccess;

namespace LanriNia.Communicator.IRPlugin
{
    public class GewaModelInformation : ITransceiverModelInformation
    {
        #region Public Types

        public const string ModelIDConst = "Gewa";

        #endregion

        #region Public Properties

        public string ModelID { get { return ModelIDConst; } }
        public bool SupportsOnBoardStorage { get { return true; } }
        public bool SupportsSendContinuously { get { return true; } }
        public bool UsesComPort { get { return true; } }
        public bool SupportsConcurrentUnits { get { return true; } }

        #endregion

        #region Public Methods

        public override string ToString()
        {
            return ModelID;
        }

        #endregion


        #region ITransceiverModelInformation Members


        /// <summary>
        /// Each call returns a new GewaModel and passes the built-in flag through unchanged.
        /// </summary>
        public ITransceiverModel CreateModelInstance(bool isBuiltin)
        {
            return new GewaModel(isBuiltin);
        }

        #endregion
    }
}
