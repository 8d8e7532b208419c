/*
 * Says whether a switch event is Down (0) or Up (1).
 */
namespace Tobii.ISeries.Client.DataTypes
{
    public enum SwitchTriggeredEventType : int
    {
        Down = 0,
        Up = 1
    }
}
