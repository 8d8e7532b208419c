namespace LanriNia.Communicator.GSM
{
    /// <summary>
    /// MemoryType Information
    /// </summary>
    internal class MemoryStatus
    {
        /// <summary>
        /// A plain record for one storage. The numbers hold the last values the device reported and
        /// are only as fresh as the last query.
        /// </summary>
        private string _memory = "";
        private int _used;
        private int _capacity;

        public MemoryStatus(string memory)
        {
            _memory = memory;
        }

        /// <summary>
        /// Maximum number of messages in memory
        /// </summary>
        public int Capacity
        {
        	get { return _capacity; }
        	set { _capacity = value; }
        }

        /// <summary>
        /// Used number of messages in memory
        /// </summary>
        public int Used
        {
        	get { return _used; }
        	set { _used = value; }
        }

        /// <summary>
        /// Type of memory stored in this MemoryType
        /// </summary>
        public string Memory
        {
        	get { return _memory; }
        	set { _memory = value; }
        }
    }
}
