/*
 * Builds the AT+CMGD delete command from a message index and a delete flag, both set through
 * properties.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    internal class DeleteMessageCommand : ATCommand<NoResponse>
    {
        #region Private fields
        private int _index;
        private DeleteMessageFlag _delFlag;
        #endregion

        #region Properties
        public DeleteMessageFlag DeleteFlag
        {
            get { return _delFlag; }
            set { _delFlag = value; }
        }

        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }
        #endregion

        #region Abstract member overitting
        public override string CommandLine
        {
            get
            {
                // The no-flag value sends only the index, so Index 3 gives AT+CMGD=3. Any other
                // flag appends its integer value, so a flag worth 4 gives AT+CMGD=3,4.
                if (_delFlag == DeleteMessageFlag.DeleteSpecifiedMessageNoFlag)
                {
                    return "AT+CMGD=" + _index;
                }
                else
                {
                    return "AT+CMGD=" + _index + "," + (int)_delFlag;                    
                }
            }
        }

       
        #endregion
    }
}
