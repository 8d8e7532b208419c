namespace LanriNia.Communicator.GSM.BetulaEngine.Properties {
    /// <summary>
    ///   En stark typad resursklass för att bland annat leta upp lokaliserade strängar.
    /// </summary>
    // StronglyTypedResourceBuilder har genererats automatiskt av klassen StronglyTypedResourceBuilder
    // via ett verktyg som t.ex. ResGen eller Visual Studio.
    // Ändra med ett bygge eller ta bort projektfilen om du vill skapa filen igen.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returnerar den cachelagrade ResourceManager-instans som används av den här klassen.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LanriNia.Communicator.GSM.BetulaEngine.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Åsidosätter den aktuella trådens CurrentUICulture-egenskap för alla
        ///   resurshämtningar med hjälp av denna starkt skrivna resursklass.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Canceling pairing.
        /// </summary>
        internal static string CancelingPairing {
            get {
                return ResourceManager.GetString("CancelingPairing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Close.
        /// </summary>
        internal static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Connected to phone.
        /// </summary>
        internal static string ConnectedToDevice {
            get {
                return ResourceManager.GetString("ConnectedToDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Connected to phone (HFP only).
        /// </summary>
        internal static string ConnectedToDeviceHfpOnly {
            get {
                return ResourceManager.GetString("ConnectedToDeviceHfpOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Failed to connect.
        /// </summary>
        internal static string ConnectFailed {
            get {
                return ResourceManager.GetString("ConnectFailed", resourceCulture);
            }
        }
        
        internal static string ConnectingToDevice {
            get {
                return ResourceManager.GetString("ConnectingToDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Connection status: {0}.
        /// </summary>
        internal static string ConnectionStatus {
            get {
                return ResourceManager.GetString("ConnectionStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Phone.
        /// </summary>
        internal static string ConnectToPhoneName {
            get {
                return ResourceManager.GetString("ConnectToPhoneName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar No phones found!.
        /// </summary>
        internal static string DeviceSearchNoDevicesFound {
            get {
                return ResourceManager.GetString("DeviceSearchNoDevicesFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Starting to search for phones.
        ///Please wait...
        ///.
        /// </summary>
        internal static string DeviceSearchWaitText {
            get {
                return ResourceManager.GetString("DeviceSearchWaitText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Did not find any phones, make sure you have allowed detection of your phone in OS5, 6 or 7.
        ///Press OK to try search again. .
        /// </summary>
        internal static string DevicesNotFound {
            get {
                return ResourceManager.GetString("DevicesNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Disconnect from phone.
        /// </summary>
        internal static string DisconnectFrom {
            get {
                return ResourceManager.GetString("DisconnectFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Failed to connect to phone.
        /// </summary>
        internal static string FailedToConnectHeader {
            get {
                return ResourceManager.GetString("FailedToConnectHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar An unknown error occured when trying to connect to {0}. Please try to search for the phone again..
        /// </summary>
        internal static string FailedToConnectMessage {
            get {
                return ResourceManager.GetString("FailedToConnectMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Failed to disconnect from phone. 
        ///Please try again!.
        /// </summary>
        internal static string FailedToDisconnect {
            get {
                return ResourceManager.GetString("FailedToDisconnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Can not access MAP, deactivate and activate Clearstone in General, press Connect and then PC, send from Profile..
        /// </summary>
        internal static string FailedToSendNoMAPaccess {
            get {
                return ResourceManager.GetString("FailedToSendNoMAPaccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar HFP.
        /// </summary>
        internal static string HFP {
            get {
                return ResourceManager.GetString("HFP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar HFP (Hands-free) and MAP (Message access)..
        /// </summary>
        internal static string HFPandMAP {
            get {
                return ResourceManager.GetString("HFPandMAP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Uploading messages to the iPhone can take a couple of minutes, be prepared to wait. Messages being uploaded does not show that the iPhone receives them, it will take some time after the upload.
        ///
        ///Please wait a couple of minutes before sending again to avoid duplicate sends. 
        ///.
        /// </summary>
        internal static string iPhoneSendSMSinfo {
            get {
                return ResourceManager.GetString("iPhoneSendSMSinfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar MAP.
        /// </summary>
        internal static string MAP {
            get {
                return ResourceManager.GetString("MAP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Can not access MAP (Message Access), if access is not permitted please deactivate and activate Clearstone in General, press Connect and then PC, to try to establish connection again..
        /// </summary>
        internal static string MAPaccessReminderText {
            get {
                return ResourceManager.GetString("MAPaccessReminderText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Name.
        /// </summary>
        internal static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar No.
        /// </summary>
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar No connection to phone.
        /// </summary>
        internal static string NoConnectionToPhone {
            get {
                return ResourceManager.GetString("NoConnectionToPhone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Pairing.
        /// </summary>
        internal static string Pairing {
            get {
                return ResourceManager.GetString("Pairing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Pairing canceled by user.
        /// </summary>
        internal static string PairingCanceledByUser {
            get {
                return ResourceManager.GetString("PairingCanceledByUser", resourceCulture);
            }
        }
        
        internal static string PairingCompleted {
            get {
                return ResourceManager.GetString("PairingCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Pairing failed - No response from phone.
        /// </summary>
        internal static string PairingFaildDeviceNoResponse {
            get {
                return ResourceManager.GetString("PairingFaildDeviceNoResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Pairing failed - Phone not found.
        /// </summary>
        internal static string PairingFaildDeviceNotFound {
            get {
                return ResourceManager.GetString("PairingFaildDeviceNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Pairing failed - Authentication failed.
        /// </summary>
        internal static string PairingFailedAuthFailed {
            get {
                return ResourceManager.GetString("PairingFailedAuthFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Pairing failed - Phone is busy.
        /// </summary>
        internal static string PairingFailedBusy {
            get {
                return ResourceManager.GetString("PairingFailedBusy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Pairing rejected.
        /// </summary>
        internal static string PairingRejected {
            get {
                return ResourceManager.GetString("PairingRejected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Pairing with: {0}.
        /// </summary>
        internal static string PairingStarted {
            get {
                return ResourceManager.GetString("PairingStarted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Pairing failed - Unknown error.
        /// </summary>
        internal static string PairingUnknownError {
            get {
                return ResourceManager.GetString("PairingUnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Pair with new device.
        /// </summary>
        internal static string PairingWithNewDevice {
            get {
                return ResourceManager.GetString("PairingWithNewDevice", resourceCulture);
            }
        }
        
        internal static string SearchFinished {
            get {
                return ResourceManager.GetString("SearchFinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar No network.
        /// </summary>
        internal static string SignalLevel0 {
            get {
                return ResourceManager.GetString("SignalLevel0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Poor.
        /// </summary>
        internal static string SignalLevel1 {
            get {
                return ResourceManager.GetString("SignalLevel1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Low.
        /// </summary>
        internal static string SignalLevel2 {
            get {
                return ResourceManager.GetString("SignalLevel2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Medium.
        /// </summary>
        internal static string SignalLevel3 {
            get {
                return ResourceManager.GetString("SignalLevel3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Good.
        /// </summary>
        internal static string SignalLevel4 {
            get {
                return ResourceManager.GetString("SignalLevel4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Best.
        /// </summary>
        internal static string SignalLevel5 {
            get {
                return ResourceManager.GetString("SignalLevel5", resourceCulture);
            }
        }
        
        internal static string Support {
            get {
                return ResourceManager.GetString("Support", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Tobii Communicator.
        /// </summary>
        internal static string TobiiCommunicator {
            get {
                return ResourceManager.GetString("TobiiCommunicator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Unpair phone.
        /// </summary>
        internal static string UnpairDevice {
            get {
                return ResourceManager.GetString("UnpairDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Failed to Unpair phone. 
        ///Please try again!.
        /// </summary>
        internal static string UnPairFailed {
            get {
                return ResourceManager.GetString("UnPairFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Waiting for phone authentication pass code request.
        /// </summary>
        internal static string WaitingForAuthentication {
            get {
                return ResourceManager.GetString("WaitingForAuthentication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Letar upp en lokaliserad sträng som liknar Yes.
        /// </summary>
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
