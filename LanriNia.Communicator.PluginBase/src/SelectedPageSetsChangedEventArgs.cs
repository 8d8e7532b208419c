using System;

namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// Event arguments of the SelectedPageSetsChanged event.
    /// </summary>
    public class SelectedPageSetsChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectedPageSetsChangedEventArgs"/> class.
        /// </summary>
        /// <param name="selectedPageSetsName">The name of the selected page sets.</param>
        public SelectedPageSetsChangedEventArgs(string selectedPageSetsName)
        {
            // Stored as given; PluginClass passes the notification's extraInformation, which may
            // be null.
            SelectedPageSetsName = selectedPageSetsName;
        }

        /// <summary>
        /// The name of the selected page sets.
        /// </summary>
        public string SelectedPageSetsName { get; private set; }
    }
}
