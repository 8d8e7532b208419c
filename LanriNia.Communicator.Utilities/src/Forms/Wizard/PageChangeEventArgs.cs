/*
 * Event data naming the page identities left and entered when a wizard changes pages; both values
 * are set only by the constructor.
 */
using System;

namespace LanriNia.Communicator.Utilities.Forms.Wizard
{
    public class PageChangeEventArgs : EventArgs
    {
        public PageChangeEventArgs(String oldPageIdentity, String newPageIdentity)
        {
            NewPageIdentity = newPageIdentity;
            OldPageIdentity = oldPageIdentity;
        }

        public String NewPageIdentity { get; private set; }

        public String OldPageIdentity { get; private set; }
    }
}
