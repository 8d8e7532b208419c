/*
 * One named button of a remote: an identifier, an optional learned IRSignal and a repeat count.
 * Sending checks that the signal exists, matches the transceiver's model and has values; any
 * failed check makes it a silent no-op. TestSignal sends through a copy, so its repeat adjustment
 * never alters the stored button.
 */
using System;
using LanriNia.Communicator.DeviceAccess;

namespace LanriNia.Communicator.IRPlugin
{
    public class RemoteButton
    {
        private String _name;
        private String _GUID;
        private IRSignal _irData;
        private int _repeatCount;

        public RemoteButton(String name, String GUID, IRSignal irData, int repeatCount)
        {
            _name = name;
            _GUID = GUID;
            _irData = irData;
            _repeatCount = repeatCount;

            // A null GUID gets a fresh one, so every button built here has an identifier for
            // CallRemoteButton's lookup.
            if (_GUID == null)
            {
                _GUID = Guid.NewGuid().ToString();
            }
        }
        public RemoteButton(RemoteButton rb)
        {
            _name = rb._name;
            _GUID = rb._GUID;
            // Copies the reference, so the copy and the source share one IRSignal instance.
            _irData = rb._irData;
            _repeatCount = rb._repeatCount;
        }

        public String Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        public String GUID
        {
            get
            {
                return _GUID;
            }
        }
        public IRSignal IRData
        {
            get
            {
                return _irData;
            }
            set
            {
                _irData = value;
            }
        }
        public int RepeatCount
        {
            set
            {
                _repeatCount = value;
            }
            get
            {
                return _repeatCount;
            }
        }

        public bool LearnSignal(ITransceiverModel unit)
        {
            IRSignal signal = unit.Learn(false);
            // The stored signal is replaced only by a non-empty capture; a failed learn keeps the
            // old one.
            if (signal != null && signal.Values.Count > 0)
            {
                _irData = signal;
                return true;
            }

            return false;
        }

        public void SendSignal(ITransceiverModel model)
        {
            if (_irData == null)
            {
                return;
            }

            if (_irData.ModelID.Equals(model.ModelInformation.ModelID))
            {
                if (_irData.Values.Count > 0)
                {
                    model.Send(_irData, _repeatCount);

                    // Logged only after a send is issued.
                    MetricsManager.LogIRSignalSent();
                }
            }
        }

        public void TestSignal(ITransceiverModel model)
        {
            if (model == null)
            {
                return;
            }

            RemoteButton copyThisButton = new RemoteButton(this);
            // A repeat count of 0 is raised to 3 on the copy only.
            if (copyThisButton.RepeatCount == 0)
            {
                copyThisButton.RepeatCount = 3;
            }

            copyThisButton.SendSignal(model);
        }

        public String GetModelName()
        {
            if (_irData == null || _irData.ModelID == null)
            {
                return null;
            }
            else
            {
                return _irData.ModelID;
            }
        }

        public override String ToString()
        {
            return _name;
        }
    }
}
