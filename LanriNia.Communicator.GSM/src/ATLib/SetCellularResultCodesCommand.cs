/*
 * Builds AT+CRC from CellularResultCode's integer value, e.g. a value of 1 gives "AT+CRC=1"; no
 * payload is expected back.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    class SetCellularResultCodesCommand : ATCommand<NoResponse>
    {
        private CellularResultCode _cellularResultCode;
        public CellularResultCode CellularResultCode
        {
            get
            {
                return _cellularResultCode;
            }
            set
            {
                _cellularResultCode = value;
            }
        }
        public override string CommandLine
        {
            get
            {
                return string.Format("AT+CRC={0}", (int)_cellularResultCode);
            }
        }
    }
}
