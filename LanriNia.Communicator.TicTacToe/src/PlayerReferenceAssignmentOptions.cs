namespace LanriNia.Communicator.TicTacToe
{
    /// <summary>
    /// Player pairs of old SetPlayer1/SetPlayer2 scripts (1 human, 2 computer), converted into the
    /// PlayerAssignment property of AssignPlayersCommand: each value is that command's number.
    /// </summary>
    public enum PlayerReferenceAssignmentOptions
    {
        OnePlayerOnOneComputer = (int)AssignPlayersCommand.PlayerAssignment.PlayerVSPlayer,
        TwoInstances = (int)AssignPlayersCommand.PlayerAssignment.PlayerVSComputer,
        TwoPlayersOnOneComputer = (int)AssignPlayersCommand.PlayerAssignment.ComputerVSComputer
    }
}
