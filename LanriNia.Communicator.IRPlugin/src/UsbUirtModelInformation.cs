namespace LanriNia.Communicator.IRPlugin
{
    /// <summary>
    /// Class which holds static information and capabilities of USB-UIRT
    /// implementation.
    /// </summary>
    public class UsbUirtModelInformation : ITransceiverModelInformation
    {
        /// <summary>
        /// Model identifier.
        /// </summary>
        public const string ModelIDConst = "USB-UIRT";

        #region Implementation of ITransceiverModelInformation

        /// <summary>
        /// Gets the model ID.
        /// </summary>
        /// <value>The model ID.</value>
        public string ModelID
        {
            get { return ModelIDConst; }
        }

        /// <summary>
        /// Gets a <see cref="bool"/> indicating whether this model supports buttons
        /// stored on board.
        /// </summary>
        /// <value>
        /// <c>true</c> if this model supports storing buttons on board, otherwise <c>false</c>.
        /// </value>
        public bool SupportsOnBoardStorage
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a <see c="bool"/> indicating whether this model supports sending
        /// signals continuously.
        /// </summary>
        /// <value>
        /// <c>true</c> if this model supports sending signals continuously, otherwise <c>false</c>.
        /// </value>
        public bool SupportsSendContinuously
        {
            get { return false; }
        }

        /// <summary>
        /// Contains information whether this transceiver uses com port
        /// (RS-232 port).
        /// </summary>
        public bool UsesComPort
        {
            get { return false; }
        }

        /// <summary>
        /// USB-UIRT does not allow several units to be used concurrently.
        /// </summary>
        public bool SupportsConcurrentUnits
        {
            get { return false; }
        }

        #endregion

        #region Overrides of Object

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return ModelID;
        }
        #endregion

        #region Implementation of ITransceiverModelInformation

        /// <summary>
        /// Creates instance of <see cref="ITransceiverModel"/> based on implementation.
        /// </summary>
        /// <returns>
        /// instance of <see cref="ITransceiverModel"/>
        /// </returns>
        public ITransceiverModel CreateModelInstance(bool isBuiltin)
        {
            // Unlike Tira2, each call returns a new instance and isBuiltin is ignored.
            return new UsbUirtModel();
        }

        #endregion
    }

}
