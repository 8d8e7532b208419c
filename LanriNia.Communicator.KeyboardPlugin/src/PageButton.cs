/*
 * Holds the position, page and per-mode content strings of one keyboard button. Every value except
 * the identifier can be changed after construction through plain get/set properties.
 */
namespace LanriNia.Communicator.KeyboardPlugin
{
    /// <summary>
    /// Class for keeping track of a button on a page in a keyboard.
    /// </summary>
    class PageButton
    {
        private int _id;
        /// <summary>
        /// Row and column start at -1 and stay there until a caller assigns them, because the
        /// constructor sets only the identifier, the coordinates and the page name.
        /// </summary>
        private int _row = -1;
        private int _column = -1;
        private int _x;
        private int _y;
        private string _pageName;
        /// <summary>
        /// Starts as four empty strings rather than null. The setter can replace the whole array,
        /// including with one of a different length.
        /// </summary>
        private string[] _lowerCaseContent = new string[] { "", "", "", "" };
        private string _digitsContent = "";
        private string _signsContent = "";

        public string PageName
        {
            get { return _pageName; }
            set { _pageName = value; }
        }

        public string SignsContent
        {
            get { return _signsContent; }
            set { _signsContent = value; }
        }

        public string DigitsContent
        {
            get { return _digitsContent; }
            set { _digitsContent = value; }
        }

        public string[] LowerCaseContent
        {
            get { return _lowerCaseContent; }
            set { _lowerCaseContent = value; }
        }

        public int Column
        {
            get { return _column; }
            set { _column = value; }
        }

        public int Row
        {
            get { return _row; }
            set { _row = value; }
        }

        public int Y
        {
            get { return _y; }
            set { _y = value; }
        }

        public int X
        {
            get { return _x; }
            set { _x = value; }
        }

        /// <summary>
        /// Read-only: the identifier is fixed by the constructor.
        /// </summary>
        public int Id
        {
            get { return _id; }
        }

        public PageButton(int id, int x, int y, string pageName)
        {
            this._id = id;
            this._x = x;
            this._y = y;
            this._pageName = pageName;
        }
    }
}
