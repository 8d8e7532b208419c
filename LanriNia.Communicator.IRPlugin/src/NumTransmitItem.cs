/*
 * Wraps a repeat count for list display. ToString gives the continuous text for 0, the singular
 * text for 1, and otherwise the plural format filled with the count.
 */
namespace LanriNia.Communicator.IRPlugin
{
    public class NumTransmitItem
    {
        private int _numTransmitTimes;

        public int NumTransmitTimes
        {
            get { return _numTransmitTimes; }
        }

        public NumTransmitItem(int numTransmitTimes)
        {
            _numTransmitTimes = numTransmitTimes;
        }

        public override string ToString()
        {
            if (_numTransmitTimes == 0)
            {
                return Properties.IRResources.Continuously;
            }
            else if (_numTransmitTimes == 1)
            {
                return Properties.IRResources.TimesSingular;
            }
            else
            {
                return string.Format(Properties.IRResources.TimesPlural, _numTransmitTimes);
            }
        }
    }
}
