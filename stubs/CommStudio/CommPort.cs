// Replacement for the serial-port control: its list of the machine's serial ports.
namespace CommStudio
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// The port names the machine offers, read once when the list is made.
    /// </summary>
    public class CommPort : IEnumerable
    {
        private readonly List<string> _names = new List<string>(System.IO.Ports.SerialPort.GetPortNames());

        public int Count
        {
            get { return _names.Count; }
        }

        public string this[int index]
        {
            get { return _names[index]; }
        }

        public IEnumerator GetEnumerator()
        {
            return _names.GetEnumerator();
        }
    }
}
