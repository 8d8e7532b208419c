/*
 * Watches raw gaze data while reselection prevention is on and clears the prevent-reselection
 * region once a gaze point falls outside it. The region is disabled in the interaction region
 * manager when set and enabled again when cleared.
 */
using System;
using ZalreRia.Redbox.FrameworkAbstraction.Eyetracking;
using ZalreRia.Redbox.FrameworkAbstraction.SettingsHost;

namespace ZalreRia.Redbox.FrameworkAbstraction
{
    internal class TecPreventReslectionController : PreventReselectionController
    {
        private bool _preventReselection;

        public TecPreventReslectionController(ISettingsHost settingsHost, IInteractionRegionManager interactionRegionManager)
            : base(settingsHost, interactionRegionManager)
        {
        }

        internal override bool PreventReselection
        {
            get 
            {
                return _preventReselection;
            }
            set
            {
                // Acting only on a real change means repeated true assignments attach OnGazeData
                // just once, and false without a prior true detaches nothing.
                if (_preventReselection != value)
                {
                    _preventReselection = value;

                    if (_preventReselection)
                    {
                        SettingsHost.GazeData += OnGazeData;
                    }
                    else
                    {
                        SettingsHost.GazeData -= OnGazeData;
                    }
                }
            }
        }
        protected override void PreventReselectionRegionClearing()
        {
            // Enables the region again so it can be selected.
            InteractionRegionManager.EnableRegion(PreventReselectionRegion);
        }

        protected override void PreventReselectionRegionSet()
        {
            // Keeps the region from being selected while it is set.
            InteractionRegionManager.DisableRegion(PreventReselectionRegion);
        }

        private void OnGazeData(object sender, RawGazePointEventArgs e)
        {
            UpdatePreventReselectionRegion(new System.Windows.Point(e.GazePoint.X, e.GazePoint.Y));
        }

        private void UpdatePreventReselectionRegion(System.Windows.Point point)
        {
            // A null region leaves nothing to clear, and gaze still inside the region keeps it in
            // place.
            if (PreventReselectionRegion != null && !(PreventReselectionRegion.Contains(point)))
            {
                ClearPreventReselectionRegion();
            }
        }

    }
}
