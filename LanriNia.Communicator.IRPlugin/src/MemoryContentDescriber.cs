/*
 * Mutable data holder that pairs an IR signal's data with a second IRSignal describing where it is
 * stored in memory. It also carries a last-used time and a validated flag. The constants are
 * string names for a section and keys matching the button label, level, data and time values.
 */
using System;

namespace LanriNia.Communicator.IRPlugin
{
    public class MemoryContentDescriber
    {
        #region Private Data Members

        private bool _validated;
        private IRSignal _memoryLocation;
        private IRSignal _irDataRepresentation;
        private long _lastTimeUsed;

        #endregion

        #region Public Types

        /// <summary>
        /// Shared string names, declared const so they are compiled into callers; changing one
        /// changes the name every caller uses.
        /// </summary>
        public const string DescriberSection = "Describer";
        public const string ButtonLabelKey = "Key";
        public const string LevelKey = "Level";
        public const string DataKey = "Data";
        public const string TimeKey = "Time";

        #endregion

        #region Public Properties

        public long LastTimeUsed { get { return _lastTimeUsed; } set { _lastTimeUsed = value; } }
        public IRSignal DataRepresentation { get { return _irDataRepresentation; } set { _irDataRepresentation = value; } }
        public IRSignal MemoryLocation { get { return _memoryLocation; } set { _memoryLocation = value; } }
        public bool Validated { get { return _validated; } set { _validated = value; } }

        #endregion

        #region Type Constructors

        /// <summary>
        /// The second argument fills MemoryLocation, not DataRepresentation, even though it comes
        /// after the data argument. The time is taken as a raw long with no unit or range check.
        /// </summary>
        public MemoryContentDescriber(IRSignal irDataRepresentation, IRSignal memoryDescription, long time, bool validated)
        {
            _validated = validated;
            _irDataRepresentation = irDataRepresentation;
            _memoryLocation = memoryDescription;
            _lastTimeUsed = time;
        }
        
        #endregion
    }
}
