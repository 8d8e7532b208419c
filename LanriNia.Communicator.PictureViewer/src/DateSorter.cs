/*
 * Orders items so that ".." entries come first and the rest follow by Title read as an integer,
 * ascending; a non-numeric title makes int.Parse throw a FormatException.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.PictureViewer
{
    public class DateSorter : IComparer<Item>
    {
        #region IComparer<Item> Members
        public int Compare(Item x, Item y)
        {
            if (x.ID == ".." && y.ID != "..")
                return -1;
            if (y.ID == ".." && x.ID != "..")
                return 1;
            if (x.ID == ".." && y.ID == "..")
                return 0;

            int xInt = int.Parse(x.Title);
            int yInt = int.Parse(y.Title);

            return xInt.CompareTo(yInt);
        }
        #endregion
    }
}
