/*
 * Builds AT+CNMI from five optional settings. Each parameter is appended only when it and every
 * parameter before it are set, so the command always lists a contiguous prefix of the five values.
 */
using System.Text;

namespace LanriNia.Communicator.GSM.ATLib
{
    class SetNewMessageIndicationsCommand : ATCommand<NoResponse>
    {
        #region Data Members

        /// <summary>
        /// All five start Undefined, which makes the command the bare "AT+CNMI=" until Mode is set.
        /// </summary>
        NewMessageIndicationsMode _mode =
                                   NewMessageIndicationsMode.Undefined;
        NewMessageIndicationMT _mt =
                                   NewMessageIndicationMT.Undefined;
        NewMessageIndicationBM _bm =
                                   NewMessageIndicationBM.Undefined;
        NewMessageIndicationDS _ds =
                                   NewMessageIndicationDS.Undefined;
        NewMessageIndicationBFR _bfr =
                                   NewMessageIndicationBFR.Undefined;

        #endregion

        #region Properties

        /// <summary>
        /// Setting BFR alone changes nothing in the command unless Mode, MT, BM and DS are all
        /// defined.
        /// </summary>
        public NewMessageIndicationBFR BFR
        {
            get
            {
                return _bfr;
            }
            set
            {
                _bfr = value;
            }
        }

        public NewMessageIndicationDS DS
        {
            get
            {
                return _ds;
            }
            set
            {
                _ds = value;
            }
        }

        public NewMessageIndicationBM BM
        {
            get
            {
                return _bm;
            }
            set
            {
                _bm = value;
            }
        }

        public NewMessageIndicationMT MT
        {
            get
            {
                return _mt;
            }
            set
            {
                _mt = value;
            }
        }

        public NewMessageIndicationsMode Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;
            }
        }

        #endregion

        #region Operations

        public override string CommandLine
        {
            get
            {
                StringBuilder b = new StringBuilder("AT+CNMI=");
                // The nesting keeps that prefix rule: an Undefined value cuts off everything after
                // it. For example, Mode 2, MT 1, BM Undefined and DS 1 give "AT+CNMI=2,1", and DS
                // is silently dropped.
                if (_mode != NewMessageIndicationsMode.Undefined)
                {
                    // Each enum is written as its integer, so every member's numeric value is
                    // exactly what goes to the device.
                    b.Append((int)_mode);
                    if (_mt != NewMessageIndicationMT.Undefined)
                    {
                        b.Append(',');
                        b.Append((int)_mt);
                        if (_bm != NewMessageIndicationBM.Undefined)
                        {
                            b.Append(',');
                            b.Append((int)_bm);
                            if (_ds != NewMessageIndicationDS.Undefined)
                            {
                                b.Append(',');
                                b.Append((int)_ds);
                                if (_bfr !=
                                      NewMessageIndicationBFR.Undefined)
                                {
                                    b.Append(',');
                                    b.Append((int)_bfr);
                                }
                            }
                        }
                    }
                }
                return b.ToString();
            }
        }
       
        #endregion
    }
}
