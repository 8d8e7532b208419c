/*
 * Identifies a player seat by number. The class overrides no equality, so == compares references,
 * and cells and lines only match when the shared FirstPlayer and SecondPlayer instances are used.
 */
namespace LanriNia.Communicator.TicTacToe.Engine
{
    public class PlayerID
    {
        private readonly int _id;

        public static readonly PlayerID FirstPlayer = new PlayerID(1);

        public static readonly PlayerID SecondPlayer = new PlayerID(2);

        public int ID
        {
            get
            {
                return _id;
            }
        }

        public PlayerID(int id)
        {
            _id = id;
        }
    }
}
