namespace LanriNia.Communicator.GSM.BetulaEngine
{
    using LanriNia.Communicator.GSMContracts;

    /// <summary>
    /// A Betula engine is something that can communicate with the GSM engine. GSM engine
    /// notifies the Betula engine when the GSM application state changes
    /// </summary>
    public interface IBetulaApplication
    {
        #region Properties

        /// <summary>
        /// Lets the engine tell a user-requested disconnect from a lost connection.
        /// </summary>
        bool DisconnectedOnPurpose { get; set; }

        /// <summary>
        /// When set, pairing is removed once the disconnect completes.
        /// </summary>
        bool UnpairAfterDisconnect { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// activates the GSM engine and is typically called by the betula tool (main app) to reactivate betula.
        /// </summary>
        void Activate();

        /// <summary>
        /// The Betula tool (main app) will use this method to notify the betula engine which GSM application
        /// state that has become active.
        /// </summary>
        /// <param name="newState">new active state</param>
        void ChangeApplicationState(GSMApplicationStateType newState);

        /// <summary>
        /// Connect and Disconnect are driven by the main application.
        /// </summary>
        void Connect();

        /// <summary>
        /// this method is called by the ocl engine when the main application is terminating
        /// </summary>
        void Deactivate();

        /// <summary>
        /// Set DisconnectedOnPurpose around this call so a later connection-lost event is not
        /// treated as unexpected.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// this method will be called by the Call server to notify the bluetooth engine that the
        /// connection has been updated. This Method should not throw any exceptions
        /// </summary>
        /// <param name="source">string defining the caller</param>
        /// <param name="message">description of connection state</param>
        void UpdateLogHandler(string source, string message);

        /// <summary>
        /// this method will be called by the Call server to notify the bluetooth engine that the
        /// signal strength has been updated. This Method should not throw any exceptions
        /// </summary>
        /// <param name="newLevel">new signal level</param>
        void UpdateSignalQualityChangedHandler(int newLevel);

        #endregion
    }
}
