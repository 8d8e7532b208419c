/*
 * Holds one board index that starts at -1 rather than the field's initial 0. GetCopy returns a new
 * object, so callers can keep a position without sharing the original.
 */
namespace LanriNia.Communicator.Match
{
    public class BoardPosition
    {
        int _pos = 0;

        public int Pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        public BoardPosition()
        {
            _pos = -1;

        }

        public bool Equals(int pos)
        {
            if (pos == _pos)
                return true;
            return false;
        }
        public BoardPosition GetCopy()
        {
            BoardPosition cb = new BoardPosition();
            cb.Pos = this._pos;
            return cb;
        }
    }
}
