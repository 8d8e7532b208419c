// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>
    /// The host's webcam tool: the cameras it was given (friendly and unique names), the one in
    /// use, and whether its preview is showing. There is no camera here: a capture writes nothing.
    /// </summary>
    public class WebCam
    {
        private readonly List<KeyValuePair<string, string>> _devices = new List<KeyValuePair<string, string>>();
        private int _active = -1;
        private bool _showing;

        /// <summary>Adds a camera: its friendly name and its unique name.</summary>
        public void AddDevice(string friendlyName, string uniqueName)
        {
            _devices.Add(new KeyValuePair<string, string>(friendlyName, uniqueName));
        }

        public int Count { get { return _devices.Count; } }
        public DisplayButton PreviewButton { get; private set; }
        public int MaximumHeight { get; private set; }
        public int MaximumWidth { get; private set; }

        /// <summary>The camera's friendly name; empty where the list has no camera at that index.</summary>
        public string GetDeviceFriendlyName(int index) { return index >= 0 && index < _devices.Count ? _devices[index].Key : string.Empty; }
        public string GetDeviceUniqueName(int index) { return _devices[index].Value; }

        public string GetDeviceFriendlyName2(string uniqueName)
        {
            int index = _devices.FindIndex(d => d.Value == uniqueName);
            return index < 0 ? string.Empty : _devices[index].Key;
        }

        public void ChangeActiveWebCam(int index) { _active = index; }
        public void ChangeActiveWebCam2(string uniqueName) { _active = _devices.FindIndex(d => d.Value == uniqueName); }
        public bool IsTheSelectedWebCam(int index) { return index == _active; }

        public void ShowWebCam(DisplayButton button, string devicePath, bool silentSelection)
        {
            PreviewButton = button;
            if (!string.IsNullOrEmpty(devicePath)) ChangeActiveWebCam2(devicePath);
            _showing = true;
        }

        public bool IsShowingWebCam() { return _showing; }

        public void StopWebCamPreview()
        {
            _showing = false;
            PreviewButton = null;
        }

        public void RestrictResolution(int height, int width)
        {
            MaximumHeight = height;
            MaximumWidth = width;
        }

        public void AllowMaximumResolution()
        {
            MaximumHeight = MaximumWidth = 0;
        }

        public void CapturePicture(string path)
        {
        }

        public void NotifyOnPictureTaken()
        {
        }
    }
}
