/*
 * Keeps the prevent-reselection flag in the settings host and releases a marked region as soon as
 * gaze leaves it. The base class calls the set and clearing hooks, which attach and detach the
 * gaze-leave handler.
 */
using System;
using ZalreRia.Redbox.FrameworkAbstraction.SettingsHost;

namespace ZalreRia.Redbox.FrameworkAbstraction
{
    class EyeAssistPreventReselectionController : PreventReselectionController
    {
        public EyeAssistPreventReselectionController(ISettingsHost settingsHost, IInteractionRegionManager interactionRegionManager) : 
            base(settingsHost, interactionRegionManager)
        {
        }

        internal override bool PreventReselection
        {
            get { return SettingsHost.PreventReselection; }
            set { SettingsHost.PreventReselection = value; }
        }

        protected override void PreventReselectionRegionSet()
        {
            PreventReselectionRegion.OnGazeLeave += OnPreventReselectionRegionLeave;
        }

        protected override void PreventReselectionRegionClearing()
        {
            PreventReselectionRegion.OnGazeLeave -= OnPreventReselectionRegionLeave;
        }

        /// <summary>
        /// The sender is the region itself, because InternalInteractionRegion passes itself when
        /// raising. Comparing it with the current region ignores a leave from a region that has
        /// since been replaced.
        /// </summary>
        private void OnPreventReselectionRegionLeave (object sender, EventArgs e)
        {
            if (PreventReselectionRegion == (InternalInteractionRegion) sender)
            {
                ClearPreventReselectionRegion ();
            }
        }
    }
}
