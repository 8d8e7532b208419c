/*
 * Defines a rectangular gaze region and its identity. It turns eye-tracking proxy callbacks into
 * the region's own activation, gaze-enter and gaze-leave handlers. Activated and HasGaze ignore
 * the incoming sender and re-raise with the region as sender, so listeners can compare that sender
 * with a stored region.
 */
using System;
using System.Windows;
using ZalreRia.FrameworkAbstraction.Client.Proxies.EyeTracking.RegionInteraction;

namespace ZalreRia.Redbox.FrameworkAbstraction
{
    public struct RegionIdentifier
    {
        internal int Id;
        internal string Name;

        public override string ToString()
        {
            return "Id: \"" + Id + "\" Name: \"" + Name + "\"";
        }
    }
    
    public class InternalInteractionRegion
    {
        internal InternalInteractionRegion(RegionIdentifier regionId, Rect rect)
        {
            RegionIdentifier = regionId;
            Rect = rect;
        }

        /// <summary>
        /// These are settable delegate properties, not events, so assigning one with = replaces
        /// every handler already attached.
        /// </summary>
        public EventHandler OnActivated { get; set; }
        public EventHandler OnGazeEnter { get; set; }
        public EventHandler OnGazeLeave { get; set; }
        

        internal RegionIdentifier RegionIdentifier { get; private set; }
        internal Rect Rect { get; private set; }

        #region Public Methods
        /// <summary>
        /// Rect.Contains treats a point on the edge as inside.
        /// </summary>
        public bool Contains(Point point)
        {
            return Rect.Contains(point);
        }

        public override string ToString()
        {
            return RegionIdentifier.Id + "-" + RegionIdentifier.Name + " - " + Rect;
        }
        #endregion

        #region Event Method
        internal void Activated(object sender, EventArgs e)
        {
            var handler = OnActivated;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A true e.HasGaze picks the enter handler and false picks the leave handler. The delegate
        /// is copied to a local first so it cannot change between the null check and the call.
        /// </summary>
        internal void HasGaze(object sender, HasGazeFocusChangedEventArgs e)
        {
            var handler = e.HasGaze ? OnGazeEnter : OnGazeLeave;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
        #endregion
    }

    public class InteractionRegionEventArgs
    {
        public InternalInteractionRegion InteractionRegion { get; set; }
    }
}
