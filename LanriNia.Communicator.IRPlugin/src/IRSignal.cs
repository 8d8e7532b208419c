/*
 * COM-visible holder for one learned infrared code: the ID of the transceiver model that produced
 * it and an ordered list of string values. RemoteButton.SendSignal transmits it only when the ID
 * matches the sending model and the list is non-empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LanriNia.Communicator.IRPlugin
{
    [ComVisible(true)]
    [Guid("56CF3382-9094-49ad-BC72-4374D24D9935")]
    [ComDefaultInterfaceAttribute(typeof(IIRSignal))]
    public class IRSignal : IIRSignal
    {
        private String _modelID;
        private List<String> _values;

        public List<String> Values
        {
            set
            {
                _values = value;
            }
            get
            {
                return _values;
            }
        }
        public String ModelID
        {
            get { return _modelID; }
        }

        public IRSignal()
        {
            _modelID = "";
            _values = new List<String>();
        }

        public IRSignal(String modelID)
        {
            _modelID = modelID;
            _values = new List<String>();
        }

        public IRSignal(IRSignal source)
        {
            _modelID = source._modelID;
            // Copies the list, so adding to either signal's values leaves the other unchanged.
            _values = new List<String>(source.Values);
        }

        public void AddValue(String value)
        {
            _values.Add(value);
        }

        public int GetSignalCount()
        {
            return _values.Count;
        }

        public String GetSignalAt( int idx )
        {
            // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException from the list.
            return _values[idx];
        }

        public void AddSignal(string signal)
        {
            // Appends just as AddValue does.
            _values.Add(signal);
        }

        public string GetModelId()
        {
            return _modelID;
        }

        public void SetModelId(string id)
        {
            _modelID = id;
        }
    }
}
