using NAudio.CoreAudioApi;

namespace LanriNia.Communicator.Audio
{
    /// <summary>
    /// Holds a left and a right channel level as floats; the constructor only stores them, so
    /// neither value is clamped or checked against any range.
    /// </summary>
    internal class DeviceBalance
    {


        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceBalance"/> class.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        internal DeviceBalance(float left, float right)
        {
            Left = left;
            Right = right;
        }

        /// <summary>
        /// Gets or sets the left.
        /// </summary>
        /// <value>The left.</value>
        internal float Left
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the right.
        /// </summary>
        /// <value>The right.</value>
        internal float Right
        {
            get;
            set;
        }
    }
}
