/*
 * Its moves come from outside: SelectCommand issues the PlayCommand when a button is pressed.
 */
namespace LanriNia.Communicator.TicTacToe.Engine
{
    /// <summary>
    /// Human player.
    /// </summary>
    public class HumanPlayer : Player
    {
        public HumanPlayer( string name, PlayerID id, int color)
            : base( name, id, color)
        {
        }

        protected override void MyTurn(Game game)
        {
        }
    }
}
