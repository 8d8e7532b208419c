/*
 * Sorts a day's contents: groups such as ".." before pictures, groups among themselves by
 * DateSorter, and pictures by Created date, newest first; each non-group item must be a Picture
 * for the cast.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.PictureViewer
{
    public class LastComparer : IComparer<Item>
    {
        #region IComparer<Item> Members
        public int Compare(Item x, Item y)
        {
            if (!x.IsGroup && !y.IsGroup)
                return -((Picture)x).Created.CompareTo(((Picture)y).Created);

            if (x.IsGroup && !y.IsGroup)
                return -1;
            if (!x.IsGroup && y.IsGroup)
                return 1;

            DateSorter sorter = new DateSorter();
            return sorter.Compare(x,y);
        }
        #endregion
    }
}
