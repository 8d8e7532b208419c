namespace LanriNia.Communicator.TicTacToe.Engine
{
    /// <summary>
    /// Represents a player id.
    /// </summary>
    public class PlayerID
    {
        /// <summary>
        /// Only these two instances exist because the constructor is private, so ids can be
        /// compared by reference.
        /// </summary>
        private static PlayerID _firstPlayer = new PlayerID(1);
        private static PlayerID _secondPlayer = new PlayerID(2);
        private int _id;

        private PlayerID(int id)
        {
            _id = id;
        }

        /// <summary>
        /// Returns the first player.
        /// </summary>
        public static PlayerID FirstPlayer
        {
            get
            {
                return _firstPlayer;
            }
        }
        /// <summary>
        /// Returns the second player.
        /// </summary>
        public static PlayerID SecondPlayer
        {
            get
            {
                return _secondPlayer;
            }
        }
    }
}
