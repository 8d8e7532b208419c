/*
 * Callback signature for IGSMApplication.StateChange, receiving only the new application state.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public delegate void GSMApplicationStateChangeHandler(GSMApplicationStateType newState);
}
