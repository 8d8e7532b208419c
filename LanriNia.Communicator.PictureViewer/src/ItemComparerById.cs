/*
 * Comparer that orders Items by delegating to Item.CompareTo, for use where IComparer<Item> is
 * needed.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.PictureViewer
{
    public class ItemComparerById : IComparer<Item>
    {
        #region IComparer Members

        public int Compare(Item x, Item y)
        {
            return x.CompareTo(y);
        }

        #endregion
    }
}
