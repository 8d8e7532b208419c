namespace LanriNia.Communicator.Audio
{
    /// <summary>
    /// Defined fields for an output sound device. Used in the volume mixer OutputDeviceVolumeHandling class
    /// </summary>
    public class OutputDeviceForVolumeHandling
    {
        // Name of device
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            // Free display text for the device; nothing here keeps it unique or non-null.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>The index.</value>
        internal int Index
        {
            // Position of the device in the mixer's device list, settable only from inside this
            // assembly.
            get;
            set; 
        }
    }
}
