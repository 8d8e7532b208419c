/*
 * Status codes reported for the HFP link, the control state, calls and the MAP link; the engine's
 * extension methods map them onto its own connection states.
 */
namespace BetulaWrapperLib {
    public enum HfpConStatus {
        
        DISCONNECTED = 1,
        
        CONNECTED = 2,
        
        DISCONNECTEDTRYINGTOCONNECT = 3,
        
        DISCONNECTEDWAITINGTOCONNECT = 4,
    }
    
    public enum BetulaHfpStatus {
        
        AVAILABLE = 1,
        
        UNAVAILABLE = 2,
    }
    
    public enum BetulaControlState {
        
        INITIALIZING = 1,
        
        IDLE = 2,
        
        SEARCHING = 3,
        
        PAIRING = 4,
    }
    
    public enum BetulaCallState {
        
        ACTIVE = 1,
        
        DIALING = 2,
        
        INCOMING = 3,
        
        CALLING = 4,
        
        NO_CALLS = 5,
    }
    
    /// <summary>
    /// MAP values start at 0, so an unassigned MapConStatus field reads as MAPDISCONNECTED; the
    /// other enums start at 1 and have no zero member.
    /// </summary>
    public enum MapConStatus {
        
        MAPDISCONNECTED = 0,
        
        MAPSEARCH = 1,
        
        MAPDISCONNECTING = 2,
        
        MAPCONNECTING = 3,
        
        MAPCONNECTED = 4,
        
        MAPDOWNLOADING = 5,
        
        MAPUPLOADING = 6,
    }
}
