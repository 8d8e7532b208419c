/*
 * Holds a player's symbol and color. Two shared static defaults, 'o' and 'x', are handed out by
 * Player according to its ID.
 */
namespace LanriNia.Communicator.TicTacToe.Engine
{
    /// <summary>
    /// Represents a player piece.
    /// </summary>
    public class PlayerPiece
    {
        /// <summary>
        /// Both defaults start with color 0; Player's constructor sets Color on these same
        /// instances, so a color given to one player's default piece replaces any earlier color on
        /// it.
        /// </summary>
        private static PlayerPiece _defaultPiece1 = new PlayerPiece('o', 0);
        private static PlayerPiece _defaultPiece2 = new PlayerPiece('x', 0);

        private char _symbol;
        private int _color;

        public PlayerPiece(char symbol, int color)
        {
            _symbol = symbol;
            _color = color;
        }

        /// <summary>
        /// Returns the first default peice.
        /// </summary>
        public static PlayerPiece DefaultPiece1
        {
            get
            {
                return _defaultPiece1;
            }
        }

        /// <summary>
        /// Returns the second default peice.
        /// </summary>
        public static PlayerPiece DefaultPiece2
        {
            get
            {
                return _defaultPiece2;
            }
        }

        public char Symbol
        {
            get
            {
                return _symbol;
            }
            set
            {
                _symbol = value;
            }
        }

        public int Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
            }
        }
    }

}
