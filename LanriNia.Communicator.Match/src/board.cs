/*
 * Keeps a card grid as one flat array of face states plus a table giving each cell's partner.
 * InitializeBoard pairs neighbouring cells. ScrambleBoard permutes the cells and rewrites the
 * partner table through the same permutation. ArePairs, SelectCell, GetAt and SetAt then read or
 * change single cells, with only GetAt and SetAt checking the range.
 */
using System;

namespace LanriNia.Communicator.Match
{
    class Board
    {
        public enum BOARDTYPE {FT_INVALID=-1, FT_NONE, FT_DOWN, FT_UP};
        int _boardSize;
        BOARDTYPE[] _gameBoard;
        BoardPosition[] _gameBoardPairs;

        public int Size { get { return _boardSize; } }

        public void InitializeBoard(int size)
        {
            _boardSize = size;
            _gameBoard = new BOARDTYPE[_boardSize];
            _gameBoardPairs = new BoardPosition[_boardSize];
            // Cells 2k and 2k+1 start as partners, all face down; size 6 gives the pairs 0-1, 2-3
            // and 4-5.
            for (int i = 0; i < _boardSize; i++)
            {
                _gameBoard[i] = BOARDTYPE.FT_DOWN;
                int pairPos;
                if ((i % 2) == 0)
                    pairPos = i + 1;
                else
                    pairPos = i - 1;
                _gameBoardPairs[i] = new BoardPosition();
                _gameBoardPairs[i].Pos = pairPos;
            }
        }

        public void ResetBoard()
        {
            for (int i = 0; i < Size; i++)
            {
                _gameBoard[i] = BOARDTYPE.FT_DOWN;
            }
        }
        public BoardPosition[] ScrambleBoard()
        {
            BoardPosition[] boardPos = new BoardPosition[_boardSize];
            BoardPosition[] temp = new BoardPosition[_boardSize];
            for (int i = 0; i < Size; i++)
            {
                temp[i] = new BoardPosition();
                temp[i].Pos= i;
            }
            Random rand = new Random();
            // Each slot i swaps with a random slot below it, since Next() % i lies in 0..i-1. The
            // face states swap in the same step, so they stay with their cards.
            for (int i = Size - 1; i > 0; i--)
            {
                BoardPosition sc = new BoardPosition();
                sc.Pos = rand.Next() % i;
                int ti = temp[sc.Pos].Pos;
                temp[sc.Pos].Pos = temp[i].Pos;
                temp[i].Pos = ti;

                BOARDTYPE cd;
                cd = _gameBoard[sc.Pos];
                _gameBoard[sc.Pos] = _gameBoard[i];
                _gameBoard[i] = cd;
            }
            // The card at slot i (temp[i].Pos) gets as its partner the card now standing in i's
            // old partner slot. With size 2, the single swap gives temp = [1, 0], boardPos becomes
            // [1, 0], and cells 0 and 1 stay partners.
            for (int i = 0; i < Size; i++)
            {
                BoardPosition tPosi;
                tPosi = temp[_gameBoardPairs[i].Pos].GetCopy();
                boardPos[temp[i].Pos] = tPosi.GetCopy();
            }


            for (int i = 0; i < Size; i++)
            {
                _gameBoardPairs[i] = new BoardPosition();
                _gameBoardPairs[i].Pos =  boardPos[i].Pos;
            }
            // The returned array tells which original index now sits in each slot.
            return temp;
        }
        public void SelectCell(int pos)
        {
            // Only the up and down states toggle; NONE and INVALID are left unchanged. There is no
            // range check here, so an out-of-range pos throws IndexOutOfRangeException.
            if (_gameBoard[pos] == BOARDTYPE.FT_UP)
                _gameBoard[pos] = BOARDTYPE.FT_DOWN;
            else if (_gameBoard[pos] == BOARDTYPE.FT_DOWN)
                _gameBoard[pos] = BOARDTYPE.FT_UP;
        }
        public BOARDTYPE GetAt(int pos)
        {
            if (!ValidBoardPosition(pos))
                return BOARDTYPE.FT_INVALID;
            return _gameBoard[pos];
        }

        public void SetAt(int pos, BOARDTYPE piece)
        {
            if (!ValidBoardPosition(pos))
                return;
            _gameBoard[pos] = piece;
        }

        public bool ArePairs(int pos1, int pos2)
        {
            // Both table entries must point at each other, so a one-sided entry does not count as
            // a pair. Neither index is range-checked first.
            return (_gameBoardPairs[pos1].Equals(pos2) && _gameBoardPairs[pos2].Equals(pos1));
        }

        public bool ValidBoardPosition(int pos)
        {
            if (pos < 0 || pos >= Size)
                return false;         // return failure if target is outside the board
            return true;
        }
    }
}
