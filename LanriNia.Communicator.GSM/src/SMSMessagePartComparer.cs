/*
 * Orders SMSMessagePart objects by one chosen key: memory, device ID, memory index or time stamp.
 * Compare passes the work to MyCompare and negates the result for descending order. Both settings
 * are mutable properties, so changing them between sorts changes the order the next sort produces.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.GSM
{
	class SMSMessagePartComparer : IComparer<SMSMessagePart>
	{

    public enum SMSMessagePartCompareOption
    {
      Memory,
      DeviceID,
      MemoryIndex,
      TimeStamp
    }

    private SMSMessagePartCompareOption _compareOption;
    private bool _ascending;

    //--------------------------------------------------------------------------

    #region properties

    public bool Ascending
    {
      get
      {
        return _ascending;
      }
      set
      {
        _ascending = value;
      }
    }

    public SMSMessagePartCompareOption CompareOption
    {
      get
      {
        return _compareOption;
      }
      set
      {
        _compareOption = value;
      }
    }

    #endregion

    //--------------------------------------------------------------------------

    #region .Ctors

    public SMSMessagePartComparer(SMSMessagePartCompareOption compareOption, bool ascending)
    {
      _compareOption = compareOption;
      _ascending = ascending;
    }

    #endregion

    //--------------------------------------------------------------------------

    #region Compare

    public int Compare(SMSMessagePart x, SMSMessagePart y)
    {
      if (_ascending)
      {
        return MyCompare(x, y);
      }
      else
      {
        // Negating flips the order, so a result of 1 becomes -1 and puts y before x.
        return MyCompare(x, y)*-1;
      }
    }

    private int MyCompare(SMSMessagePart x, SMSMessagePart y)
    {
      switch (_compareOption)
      {
        case SMSMessagePartCompareOption.Memory:
          // Every branch dereferences x and y, so a null part throws NullReferenceException.
          return x.Memory.CompareTo(y.Memory);
        case SMSMessagePartCompareOption.DeviceID:
          return x.DeviceID.CompareTo(y.DeviceID);
        case SMSMessagePartCompareOption.MemoryIndex:
          return x.MemoryIndex.CompareTo(y.MemoryIndex);
        case SMSMessagePartCompareOption.TimeStamp:
          return x.TimeStamp.CompareTo(y.TimeStamp);
        default:
          // An enum value outside the four named ones makes every pair compare equal, so this
          // comparer imposes no order.
          return 0;
      }
    }

    #endregion
	}
}
