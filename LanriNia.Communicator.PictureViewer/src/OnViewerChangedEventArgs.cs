/*
 * Event data that carries one read-only flag, fixed at construction, telling handlers whether to
 * refresh afterwards.
 */
using System;

namespace LanriNia.Communicator.PictureViewer
{
    public class OnViewerChangedEventArgs:EventArgs
    {
        private bool _refreshAfter;

        public bool RefreshAfter
        {
            get { return _refreshAfter; }
        }

        public OnViewerChangedEventArgs(bool refreshAfter)
        {
            _refreshAfter = refreshAfter;
        }
    }
}
