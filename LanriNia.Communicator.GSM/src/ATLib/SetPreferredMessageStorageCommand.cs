/*
 * Builds AT+CPMS with one to three quoted storage names from Memory1 to Memory3;
 * SetPreferredMessageStorageResponse parses the reply into usage counts.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    class SetPreferredMessageStorageCommand : ATCommand<SetPreferredMessageStorageResponse>
    {
        internal SetPreferredMessageStorageCommand()
        {
            /* do nothing */
        }
        /// <summary>
        /// An empty string means not set. Memory1 is always written and quoted, even when it is
        /// empty.
        /// </summary>
        private string _memory1 = "";
        private string _memory2 = "";
        private string _memory3 = "";

        public string Memory3
        {
            get
            {
                return _memory3;
            }
            set
            {
                _memory3 = value;
            }
        }

        public string Memory2
        {
            get
            {
                return _memory2;
            }
            set
            {
                _memory2 = value;
            }
        }

        public string Memory1
        {
            get
            {
                return _memory1;
            }
            set
            {
                _memory1 = value;
            }
        }

        public override string CommandLine
        {
            get
            {
                // An empty Memory2 ends the list after Memory1 even when Memory3 is set, e.g.
                // "SM", "" and "ME" give AT+CPMS="SM".
                if (_memory2 == "")
                {
                    return string.Format("AT+CPMS=\"{0}\"", _memory1);
                }
                if (_memory3 == "")
                {
                    return string.Format("AT+CPMS=\"{0}\",\"{1}\"", _memory1, _memory2);
                }

                return string.Format("AT+CPMS=\"{0}\",\"{1}\",\"{2}\"", _memory1, _memory2, _memory3);
            }
        }

    }
}
