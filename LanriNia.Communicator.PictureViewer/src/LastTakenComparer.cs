/*
 * Orders items newest first: casts both to Picture and negates the comparison of Created.
 */
using System.Collections.Generic;

namespace LanriNia.Communicator.PictureViewer
{
    public class LastTakenComparer : IComparer<Item> 
    {
        public int Compare(Item x, Item y)
        {
            return -(((Picture)x).Created.CompareTo(((Picture)y).Created));            
        }
    }
}
