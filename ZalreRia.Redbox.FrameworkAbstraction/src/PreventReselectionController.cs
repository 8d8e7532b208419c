/*
 * Remembers the most recently activated region so it can be kept from being selected again, and
 * forgets it when the region is removed or a subclass clears it. The region manager's activation
 * and removal events drive it. Subclasses decide where the enable flag is stored and react through
 * the set and clearing hooks. Listeners learn of each release through
 * OnRemovePreventReselectionRegion.
 */
using System;
using ZalreRia.Redbox.FrameworkAbstraction.Eyetracking;
using ZalreRia.Redbox.FrameworkAbstraction.SettingsHost;

namespace ZalreRia.Redbox.FrameworkAbstraction
{
    abstract class PreventReselectionController
    {
        internal PreventReselectionController(ISettingsHost settingsHost, IInteractionRegionManager interactionRegionManager)
        {
            SettingsHost = settingsHost;
            InteractionRegionManager = interactionRegionManager;
            
            // Init
            PreventReselectionRegion = null;

            InteractionRegionManager.InteractionRegionActivated += OnInteractionRegionActivated;
            InteractionRegionManager.InteractionRegionRemoved += OnInteractionRegionRemoved;
        }

        public event EventHandler<InteractionRegionEventArgs> OnRemovePreventReselectionRegion;

        protected ISettingsHost SettingsHost
        {
            get;
            set;
        }

        protected IInteractionRegionManager InteractionRegionManager
        {
            get;
            set;
        }

        internal abstract bool PreventReselection { get; set; }

        protected InternalInteractionRegion PreventReselectionRegion
        {
            get;
            set;
        }

        #region Private Methods
        /// <summary>
        /// The clearing hook runs while the property still points at the region, so a subclass can
        /// detach from it. The property is nulled before the event is raised, so listeners see the
        /// cleared state. With no region stored nothing happens, so a second clear raises no second
        /// event.
        /// </summary>
        protected void ClearPreventReselectionRegion()
        {
            if (PreventReselectionRegion != null)
            {
                PreventReselectionRegionClearing();
                var removedRegion = PreventReselectionRegion;
                PreventReselectionRegion = null;
                if (OnRemovePreventReselectionRegion != null)
                {
                    OnRemovePreventReselectionRegion(this, 
                        new InteractionRegionEventArgs() {InteractionRegion = removedRegion});
                }
            }
        }

        protected abstract void PreventReselectionRegionClearing();
        protected abstract void PreventReselectionRegionSet();
        #endregion

        private void OnInteractionRegionRemoved(object sender, InteractionRegionEventArgs e)
        {
            // Regions are compared by reference. If none is stored and the event carries null, the
            // clear does nothing.
            if (e.InteractionRegion == PreventReselectionRegion)
            {
                ClearPreventReselectionRegion();
            }
        }

        private void OnInteractionRegionActivated(object sender, InteractionRegionEventArgs e)
        {
            SetPreventReselectionRegion(e.InteractionRegion);
        }

        private void SetPreventReselectionRegion(InternalInteractionRegion region)
        {
            // A region is marked only when the flag is on and activation is Dwell; otherwise the
            // stored region stays as it was. A new region replaces the stored one.
            if (PreventReselection && SettingsHost.ActivationMethod == ActivationMethod.Dwell)
            {
                PreventReselectionRegion = region;
                PreventReselectionRegionSet();
            }
        }
    }
}
