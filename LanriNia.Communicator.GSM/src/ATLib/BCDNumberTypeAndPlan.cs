/*
 * Holds the number type and numbering plan of a phone number and converts them to and from their
 * single-octet integer form. The parameterless constructor sets both to Unknown, and the int
 * constructor decodes them from an octet.
 */
using LanriNia.Communicator.GSM.PDU;

namespace LanriNia.Communicator.GSM.ATLib
{
	class BCDNumberTypeAndPlan
	{
		public BCDNumberTypeAndPlan()
		{
			_type = BCDNumberType.Unknown;
			_plan = BCDNumberingPlan.Unknown;
		}

		public BCDNumberTypeAndPlan(int octet)
		{
			SetTypeAndNumber(octet);
		}

		BCDNumberingPlan _plan;
		BCDNumberType _type;

		public BCDNumberingPlan NumberingPlan
		{
			get { return _plan; }
			set { _plan = value; }
		}

		public BCDNumberType NumberType
		{
			get { return _type; }
			set { _type = value; }
		}

		void SetTypeAndNumber(int octet)
		{
			BitPattern typeAndPlanByte = new BitPattern(octet, 8);
			_type = (BCDNumberType)(int)(typeAndPlanByte.SubPattern(6, 3).Value);
			_plan = (BCDNumberingPlan)(int)(typeAndPlanByte.SubPattern(4).Value);
		}

		/// <summary>
		/// Sets 0x80, shifts the type left by four and adds the plan in the low bits. For example,
		/// type 1 and plan 1 give 0x80 + 0x10 + 1 = 145.
		/// </summary>
		public static implicit operator int(BCDNumberTypeAndPlan value)
		{
			int returnValue = 0x80;
			returnValue += (int)(value._type) << 4;
			returnValue += (int)value._plan;
			return returnValue;
		}

		public static implicit operator BCDNumberTypeAndPlan(int value)
		{
			return new BCDNumberTypeAndPlan(value);
		}
	}
}
