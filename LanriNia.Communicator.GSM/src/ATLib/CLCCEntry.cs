/*
 * Plain data record for one call in a call list, with getters and setters only and no parsing or
 * checks. The number and phone book text start empty rather than null, and the enum fields start
 * at their zero values.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
	class CLCCEntry
	{
		private string _number = "";
		private string _alpha = "";

		public CLCCEntryMPTY MultipartCall
		{
			get { return _mpty; }
			set { _mpty = value; }
		}

		public BCDNumberingPlan NumberingPlan
		{
			get { return _numberingPlan; }
			set { _numberingPlan = value; }
		}

		public string PhoneBookEntry
		{
			get { return _alpha; }
			set { _alpha = value; }
		}

		public BCDNumberType NumberType
		{
			get { return _type; }
			set { _type = value; }
		}

		public string Number
		{
			get { return _number; }
			set { _number = value; }
		}

		public CLCCEntryMode Mode
		{
			get { return _mode; }
			set { _mode = value; }
		}

		public CLCCEntryState State
		{
			get { return _stat; }
			set { _stat = value; }
		}

		public CLCCEntryDirection Direction
		{
			get { return _dir; }
			set { _dir = value; }
		}


		public int ID
		{
			get { return _idn; }
			set { _idn = value; }
		}

		/// <summary>
		/// Backing value for ID; no range or uniqueness rule is enforced here.
		/// </summary>
		int _idn;
		CLCCEntryDirection _dir;
		CLCCEntryState _stat;
		CLCCEntryMode _mode;
		CLCCEntryMPTY _mpty;
		BCDNumberType _type;
		BCDNumberingPlan _numberingPlan;
	}
}
