/*
 * Drives a USB-UIRT infrared device through a UsbUirt.Controller: it learns codes in Pronto format
 * through an asynchronous learn shown in a modal USBUIRTLearnDialog, and it transmits single-value
 * signals. The controller is created on first use, and a live controller counts as connected.
 * Learn state sits in static fields that the static event handlers can reach. Progress events
 * update the dialog, and the completion event stores its arguments and closes the dialog unless
 * learning was canceled.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using LanriNia.Communicator.IRPlugin.Dialogs;

namespace LanriNia.Communicator.IRPlugin
{
    public class UsbUirtModel : ITransceiverModel
    {
        private UsbUirt.Controller _controller;
        private static UsbUirt.CodeFormat _transmitFormat = UsbUirt.CodeFormat.Pronto;
        /// <summary>
        /// Static learn state read by the static handlers, and therefore shared across instances,
        /// like the dialog field below.
        /// </summary>
        private static UsbUirt.LearnCompletedEventArgs _learnCompletedEventArgs = null;
        /// <summary>
        /// Created on the first Learn and reused by later ones.
        /// </summary>
        private static USBUIRTLearnDialog _learnDialog = null;
        private static bool _learningCanceled = false;

        public UsbUirtModel()
        {
        }

        public ITransceiverModelInformation ModelInformation
        {
            get { return _modelInfo; }
        }

        private ITransceiverModelInformation _modelInfo
            = new UsbUirtModelInformation();

        public void SaveSettings()
        {
        }

        public void ConfigureDevice()
        {
        }


        public void SendFromUnit(IRSignal signal, int repeatCount)
        {
            CreateInstance();
            return; // not used by this model.
        }


        public void GetButtonLocation(bool downloadPureSignal, ref IRSignal previous)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public IRSignal Learn(bool enableTimeout)
        {
            string code = null;
            if (CreateInstance())
            {

                // Handlers are attached for each Learn and removed in the finally block, so
                // repeated calls do not stack them.
                _controller.Learning += new UsbUirt.Controller.LearningEventHandler(_unit_Learning);
                _controller.LearnCompleted += new UsbUirt.Controller.LearnCompletedEventHandler(_unit_LearnCompleted);

                UsbUirt.LearnCodeModifier flags = UsbUirt.LearnCodeModifier.None;
                try
                {

                    try
                    {
                        _learnCompletedEventArgs = null;
                        // If LearnAsync fails the method returns null, and the finally block still
                        // detaches the handlers.
                        _controller.LearnAsync(_transmitFormat, flags, _learnCompletedEventArgs);
                    }
                    catch
                    {
                        return null;
                    }

                    // Display a modal learning dialog box to show learning progress.
                    // Learning will be canceled if the user presses the cancel button
                    // on this dialog.
                    if (_learnDialog == null)
                    {
                        _learnDialog = new USBUIRTLearnDialog(this);
                    }
                    _learnDialog.SetProgress(0);
                    _learningCanceled = false;
                    // ShowDialog blocks until the completion handler or the user closes the
                    // dialog. Afterwards only a completed, uncancelled, error-free learn yields a
                    // code, and anything else leads to a null result.
                    _learnDialog.ShowDialog();
                    // Display results.
                    if (_learnCompletedEventArgs != null
                        && !_learnCompletedEventArgs.Cancelled
                        && _learnCompletedEventArgs.Error == null)
                    {
                        code = _learnCompletedEventArgs.Code;
                    }
                }
                finally
                {
                    _controller.Learning -= new UsbUirt.Controller.LearningEventHandler(_unit_Learning);
                    _controller.LearnCompleted -= new UsbUirt.Controller.LearnCompletedEventHandler(_unit_LearnCompleted);
                }
            }
            if (string.IsNullOrEmpty(code)) return null;
            IRSignal s = new IRSignal(_modelInfo.ModelID);
            s.AddValue(code);
            return s;
        }

        public IRSignal CompassLearn(int uiX, int uiY, int uiWidth, int uiHeight, string pressMessage, string releaseMessage)
        {
            // not supported on UIRT.
            return null;
        }

        private static void _unit_Learning(object sender, UsbUirt.LearningEventArgs e)
        {
            _learnDialog.SetProgress(e.Progress);
        }

        private static void _unit_LearnCompleted(object sender, UsbUirt.LearnCompletedEventArgs e)
        {
            _learnCompletedEventArgs = e;
            // After a cancel the dialog is already closing, so it is not closed a second time.
            if (!_learningCanceled)
                _learnDialog.CloseSafelyOnSuccess();
        }

        public void Send(IRSignal signal, int repeatCount)
        {
            // Transmits only signals learned by this model type that hold exactly one value.
            if (signal.ModelID == _modelInfo.ModelID &&
                signal.Values != null &&
                signal.Values.Count == 1)
            {
                _controller.Transmit(signal.Values[0], _transmitFormat, repeatCount, TimeSpan.Zero);
            }
        }

        public void StopSending()
        {
        }


        /// <summary>
        /// The port argument is ignored; connecting just means creating the controller.
        /// </summary>
        public bool ConnectAtPort(int port)
        {
            return CreateInstance();
        }

        public bool IsConnected()
        {
            return (_controller != null);
        }

        public void Disconnect()
        {
            // Disposes the controller; a later Learn or ConnectAtPort creates a new one.
            if (_controller != null)
            {
                _controller.Dispose();
                _controller = null;
            }
        }


        public string GetMemoryDescription(IRSignal signal)
        {
            return "";
        }

        private bool CreateInstance()
        {
            if (_controller == null)
            {
                // A constructor failure is reported as false, so callers see the device as
                // unavailable instead of getting an exception.
                try
                {
                    _controller = new UsbUirt.Controller();
                }
                catch
                {
                    _controller = null;
                    return false;
                }
            }
            return true;
        }


        internal void CancelLearning()
        {
            // The flag makes repeated cancels do nothing and stops the completion handler from
            // closing the dialog; the one-second sleep happens on the calling thread.
            if (!_learningCanceled)
            {
                _learningCanceled = true;
                _controller.LearnAsyncCancel(_learnCompletedEventArgs);
                Thread.Sleep(1000);
            }
        }

        public bool DownloadMemory(bool waitForDownload)
        {
            return false;
        }

        public void SetLogFilename(string fileName)
        {
        }

        public string GetHardwareInfo()
        {
            return "";
        }
    }
}
