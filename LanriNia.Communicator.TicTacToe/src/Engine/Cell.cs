/*
 * One board square that holds the PlayerID occupying it, with null meaning empty; Board clears
 * every cell on Reset and reads IsEmpty and OccupiedBy when checking goal lines.
 */
namespace LanriNia.Communicator.TicTacToe.Engine
{
    public class Cell
    {
        public Cell()
        {
        }

        public PlayerID OccupiedBy
        {
            get
            {
                return _occupiedBy;
            }
            set
            {
                _occupiedBy = value;
            }
        }

        public bool IsOccupied()
        {
            // Any non-null PlayerID counts as occupied; there is no separate flag.
            return (_occupiedBy != null);
        }

        public bool IsEmpty()
        {
            return !IsOccupied();
        }

        public void Clear()
        {
            _occupiedBy = null;
        }

        private PlayerID _occupiedBy = null;
    }
}
