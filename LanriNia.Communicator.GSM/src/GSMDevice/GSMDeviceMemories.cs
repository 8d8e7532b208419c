/*
 * Tracks which message memories the device offers for each of three storage slots, which memory is
 * current in each slot, and the used and capacity counts per memory. Initialize must run first. It
 * fetches the supported lists, builds one MemoryStatus per distinct name, reads the current
 * selection, then visits every supported memory in each slot to fill its counts and reselects the
 * original. Later SetAndUpdateMemory1/2/3 calls change the device's selection and refresh the
 * matching MemoryStatus from the reply. MtToMeOrSm converts an index in the combined MT memory
 * into a memory name and index.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.GSM.ATLib;
using LanriNia.Communicator.GSM.Terminal;

namespace LanriNia.Communicator.GSM.GSMDevice
{
    /// <summary>
    /// A container for device message memory, and methods for manipulating these
    /// </summary>
    internal class GSMDeviceMemories
	{
		public const string MemoryME = "ME";
		public const string MemorySM = "SM";
		public const string MemoryMT = "MT";

        /// <summary>
        /// These arrays stay empty until Initialize runs, so every Supports check returns false
        /// before then.
        /// </summary>
        private string[] _memory1Supported = new string[0];
        private string[] _memory2Supported = new string[0];
        private string[] _memory3Supported = new string[0];
        /// <summary>
        /// An empty name matches no dictionary key, so the CurrentMemory properties return null
        /// until a current memory is read or set.
        /// </summary>
        private string _currentMemory1 = "";
        private string _currentMemory2 = "";
        private string _currentMemory3 = "";

		/// <summary>
		/// Holds one entry per distinct memory name across all three slots. A memory selected in
		/// two slots shares one Used and one Capacity.
		/// </summary>
		private Dictionary<string, MemoryStatus> _memories = new Dictionary<string, MemoryStatus>();

        /// <summary>
        /// Access to a memory status
        /// </summary>
        /// <param name="memory"></param>
        /// <returns></returns>
        internal MemoryStatus this[string memory]
        {
            get
            {
                // An unknown name, or any name before Initialize runs, gives null rather than an
                // exception.
                if (_memories.ContainsKey(memory))
                {
                	return _memories[memory];
                }
                else
                {
                	return null;	
                }
            }
        }

		internal MemoryStatus CurrentMemory1
		{
			get
			{
				if (_memories.ContainsKey(_currentMemory1))
				{
					return _memories[_currentMemory1];
				}
				else
				{
					return null;
				}
			}
		}




		internal MemoryStatus CurrentMemory2
		{
			get
			{
				if (_memories.ContainsKey(_currentMemory2))
				{
					return _memories[_currentMemory2];
				}
				else
				{
					return null;
				}
			}
		}

        internal MemoryStatus CurrentMemory3
        {
            get
            {
                if (_memories.ContainsKey(_currentMemory3))
                {
                    return _memories[_currentMemory3];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Nokia 6131 returns indexes wrongly..
        /// Samba MC55 distributes messagees erroneously between SM and ME.
        /// </summary>
        /// <param name="mtIndex"></param>
        /// <param name="memory"></param>
        /// <param name="index"></param>
        internal void MtToMeOrSm(GSMDeviceInfo device, int mtIndex, out string memory, out int index)
        {
            // The model must match exactly; any other spelling takes the default mapping.
            switch(device.Model)
            {
                case "Nokia 6131":
                    MtToMeOrSmNokia6131(mtIndex, out memory, out index);
                    break;

                case ("MC 55"):
                    MtToMeOrSmSambaMC55(mtIndex, out memory, out index);
                    break;

                default:
                    MtToMeOrSmDefault(mtIndex, out memory, out index);
                    break;            
            }   
    }

        private static void MtToMeOrSmNokia6131(int mtIndex, out string memory, out int index)
        {
            // For this model the MT index is kept as an MT index, unchanged.
            memory = MemoryMT;
            index = mtIndex;
        }

        private void MtToMeOrSmSambaMC55(int mtIndex, out string memory, out int index)
        {
            // ME fills first here. With ME capacity 30, index 30 stays ME 30 and index 31 becomes
            // SM 1. ME must be in the dictionary with its capacity loaded, or the lookup throws.
            if (_memories[MemoryME].Capacity >= mtIndex)
            {
                memory = MemoryME;
                index = mtIndex;
            }
            else
            {
                memory = MemorySM;
                index = mtIndex - _memories[MemoryME].Capacity;
            }
        }

        private void MtToMeOrSmDefault(int mtIndex, out string memory, out int index)
        {
            // SM fills first here. With SM capacity 20, index 20 stays SM 20 and index 25 maps to
            // ME 5.
            if (_memories[MemorySM].Capacity >= mtIndex)
            {
                memory = MemorySM;
                index = mtIndex;
            }
            else
            {
                memory = MemoryME;
                index = mtIndex - _memories[MemorySM].Capacity;
            }
        }
 
        /// <summary>
        /// Initialize
        /// </summary>
        /// <param name="terminal"></param>
        internal void Initialize(ITerminal terminal)
        {
            GetSupportedMessageStoragesCommand getSupMemsCmd = new GetSupportedMessageStoragesCommand();
            var output1 = getSupMemsCmd.Execute(terminal);

			_memory1Supported = output1.Response.SupportedMemories1;
            _memory2Supported = output1.Response.SupportedMemories2;
            _memory3Supported = output1.Response.SupportedMemories3;

			// Clearing drops entries from an earlier run before rebuilding. A name listed in
			// several slots is added only once.
			_memories.Clear();

			foreach (string memory in _memory1Supported)
			{
                if (!_memories.ContainsKey(memory))
				    _memories.Add(memory, new MemoryStatus(memory));
			}

            foreach (string memory in _memory2Supported)
            {
                if (!_memories.ContainsKey(memory))
                    _memories.Add(memory, new MemoryStatus(memory));
            }

            foreach (string memory in _memory3Supported)
            {
                if (!_memories.ContainsKey(memory))
                    _memories.Add(memory, new MemoryStatus(memory));
            }

            // UpdateCurrentMemories looks up the reported names in the dictionary, so it must
            // follow the rebuild. The slot updates then start from the current names it sets.
            UpdateCurrentMemories(terminal);
            UpdateStorage1Memories(terminal);
            UpdateStorage2Memories(terminal);
            UpdateStorage3Memories(terminal);
        }

        /// <summary>
        /// Check if the device supports the memory type
        /// </summary>
        /// <param name="memory"></param>
        /// <returns></returns>
		internal bool SupportsMemory1(string memory)
		{
            foreach (string s in _memory1Supported)
            {
                // The comparison ignores case, so "mt" is accepted when the device lists "MT".
                if (s.ToUpper() == memory.ToUpper())
                    return true;
            }
            return false;
		}

        /// <summary>
        /// Check if the device supports the memory type
        /// </summary>
        /// <param name="memory"></param>
        /// <returns></returns>
        internal bool SupportsMemory2(string memory)
        {
            foreach (string s in _memory2Supported)
            {
                if (s.ToUpper() == memory.ToUpper())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Check if the device supports the memory type
        /// </summary>
        /// <param name="memory"></param>
        /// <returns></returns>
        internal bool SupportsMemory3(string memory)
        {
            foreach (string s in _memory3Supported)
            {
                if (s.ToUpper() == memory.ToUpper())
                    return true;
            }
            return false;
        }

		/// <summary>
		/// Update current memories
		/// </summary>
		/// <param name="terminal"></param>
		internal void UpdateCurrentMemories(ITerminal terminal)
		{
            var getPhoneFuncCmd = new PhoneFunctionalityGetCommand();
            // The result of this command is not read here; only the storage query's reply is used.
            getPhoneFuncCmd.Execute(terminal);

            var getMemoryCmd = new GetCurrentMessageStorageCommand();

            var output1 = getMemoryCmd.Execute(terminal);

            // Each reported name must already be a dictionary key, or the indexing throws
            // KeyNotFoundException.
            _currentMemory1 = output1.Response.Memory1;
            _memories[_currentMemory1].Used = output1.Response.Memory1Used;
            _memories[_currentMemory1].Capacity = output1.Response.Memory1Capacity;

            _currentMemory2 = output1.Response.Memory2;
            _memories[_currentMemory2].Used = output1.Response.Memory2Used;
            _memories[_currentMemory2].Capacity = output1.Response.Memory2Capacity;

            _currentMemory3 = output1.Response.Memory3;
            _memories[_currentMemory3].Used = output1.Response.Memory3Used;
            _memories[_currentMemory3].Capacity = output1.Response.Memory3Capacity;

		}

        /// <summary>
        /// Set and update current memory
        /// </summary>
        /// <param name="terminal"></param>
        /// <param name="memory"></param>
        /// <returns></returns>
		internal MemoryStatus SetAndUpdateMemory1(ITerminal terminal, string memory)
		{
			// An unsupported name throws before anything is sent to the device.
			if (!SupportsMemory1(memory))
			{
                throw new ArgumentOutOfRangeException();
			}

			var cmd = new SetPreferredMessageStorageCommand();
			cmd.Memory1 = memory;
            var output = cmd.Execute(terminal);

            // Only the first-storage counts in the reply are stored, for the memory just selected.
            _memories[memory].Capacity = output.Response.Memory1Capacity;
            _memories[memory].Used = output.Response.Memory1Used;
            _currentMemory1 = memory;
            return _memories[memory];
		}

        /// <summary>
        /// Set and update current memory
        /// </summary>
        /// <param name="terminal"></param>
        /// <param name="memory"></param>
        /// <returns></returns>
        internal MemoryStatus SetAndUpdateMemory2(ITerminal terminal, string memory)
        {
            if (!SupportsMemory2(memory))
            {
                throw new ArgumentOutOfRangeException();
            }

            var cmd = new SetPreferredMessageStorageCommand();
            // The current first memory is sent again so that selecting the second memory keeps the
            // first selection.
            cmd.Memory1 = _currentMemory1;
            cmd.Memory2 = memory;
            var output = cmd.Execute(terminal);
            
            _memories[memory].Capacity = output.Response.Memory2Capacity;
            _memories[memory].Used = output.Response.Memory2Used;
            _currentMemory2 = memory;
            return _memories[memory];
        }

        /// <summary>
        /// Set and update current memory
        /// </summary>
        /// <param name="terminal"></param>
        /// <param name="memory"></param>
        /// <returns></returns>
        internal MemoryStatus SetAndUpdateMemory3(ITerminal terminal, string memory)
        {
            if (!SupportsMemory3(memory))
            {
                throw new ArgumentOutOfRangeException();
            }

            var cmd = new SetPreferredMessageStorageCommand();
            // Both current memories are sent again alongside the new third one.
            cmd.Memory1 = _currentMemory1;
            cmd.Memory2 = _currentMemory2;
            cmd.Memory3 = memory;
            var output = cmd.Execute(terminal);

            _memories[memory].Capacity = output.Response.Memory3Capacity;
            _memories[memory].Used = output.Response.Memory3Used;
            _currentMemory3 = memory;
            return _memories[memory];
        }

        /// <summary>
        /// Update count for all supported memory storages
        /// </summary>
        /// <param name="terminal"></param>
        internal void UpdateStorage1Memories(ITerminal terminal)
		{
			// The current memory is saved here because each SetAndUpdateMemory1 call below changes
			// _currentMemory1.
			string actualMemory = _currentMemory1;

		    foreach (string s in _memory1Supported)
		    {
		        // The current memory is skipped in the loop because the final call selects and
		        // refreshes it anyway.
		        if (s != actualMemory)
		        {
		            SetAndUpdateMemory1(terminal, s);
		        }
		    }

		    // this is performed to get indexes right, as some devices 
            // returns erroneous indexes when memory is not set to
            // current message storage
            SetAndUpdateMemory1(terminal, actualMemory);				    

        }

        /// <summary>
        /// Update count for all supported memory storages
        /// </summary>
        /// <param name="terminal"></param>
        internal void UpdateStorage2Memories(ITerminal terminal)
        {
            string actualMemory = _currentMemory2;

            foreach (string s in _memory2Supported)
            {
                if (s != actualMemory)
                    SetAndUpdateMemory2(terminal, s);
            }
            SetAndUpdateMemory2(terminal, actualMemory);
        }

        /// <summary>
        /// Update count for all supported memory storages
        /// </summary>
        /// <param name="terminal"></param>
        internal void UpdateStorage3Memories(ITerminal terminal)
        {
            string actualMemory = _currentMemory3;

            foreach (string s in _memory3Supported)
            {
                if (s != actualMemory)
                    SetAndUpdateMemory3(terminal, s);
            }
            SetAndUpdateMemory3(terminal, actualMemory);
        }

        /// <summary>
        /// Count the number of messages in memory storage 1 memories. 
        /// Useful for determining if the device has more messages than
        /// MT/ME/SM can report. (SIM memory may include more messages)
        /// </summary>
        /// <param name="terminal"></param>
        /// <param name="memories"></param>
        /// <returns></returns>
        internal int GetMessageCountInMemory1Memories(ITerminal terminal, params string[] memories)
        {
            // Example: ME and SM are supported, SM is current, ME has 3 used and SM has 5. ME is
            // selected and adds 3, SM is marked found, SM is reselected and adds 5, and the result
            // is 8.
            string actualMemory = _currentMemory1;
            int messages = 0;
            bool found = false;

            string[] memoriesToCount;

            if (memories.Length > 0)
            {
                memoriesToCount = memories;
            }
            else
            {
                // With no names passed, every memory supported for the first storage is counted.
                memoriesToCount = _memory1Supported;
            }

            foreach (string s in memoriesToCount)
            {
                if (s != actualMemory)
                {
                    SetAndUpdateMemory1(terminal, s);
                    // A name listed twice is counted twice. A name that is not supported throws
                    // ArgumentOutOfRangeException.
                    messages += CurrentMemory1.Used;
                   
                }
                else
                {
                    found = true;
                }
            }

            // The original memory is always reselected, so the device ends where it started, and
            // the current memory's count comes from this fresh reply.
            SetAndUpdateMemory1(terminal, actualMemory);
            if (found)
            {
                messages += CurrentMemory1.Used;
            }

            return messages;            

        }

    }
}
