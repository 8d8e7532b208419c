/*
 * Declares a contract for enabling and disabling internal interaction regions, with events raised
 * when a region is activated or removed.
 */
using System;

namespace ZalreRia.Redbox.FrameworkAbstraction
{
    public interface IInteractionRegionManager
    {
        event EventHandler<InteractionRegionEventArgs> InteractionRegionActivated;
        event EventHandler<InteractionRegionEventArgs> InteractionRegionRemoved;

        void EnableRegion(InternalInteractionRegion region);

        void DisableRegion(InternalInteractionRegion region);
    }
}
