/*
 * Carries the reason for a library change and the items involved; the one-argument constructor
 * leaves ItemsIds as an empty list, not null.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.PictureViewer
{
    public class OnLibraryContentChangedEventArgs : EventArgs
    {
        private ChangeReason _reason;
        private List<Item> _itemsIds = new List<Item>();

        public OnLibraryContentChangedEventArgs(ChangeReason reason)
        {
            _reason = reason;
        }

        public OnLibraryContentChangedEventArgs(ChangeReason reason, List<Item> itemsIds)
        {
            _reason = reason;
            // Keeps the caller's list itself, so later changes to it show through ItemsIds.
            _itemsIds = itemsIds;
        }

        public ChangeReason Reason { get { return _reason; } }
        public List<Item> ItemsIds { get { return _itemsIds; } }

    }
}
