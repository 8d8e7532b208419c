// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>The host's start-up screen: the progress text and the number of steps, as the plug-ins set them.</summary>
    public class StartupInfo
    {
        public int ProgressBarStepCount { get; private set; }
        public string ProgressText { get; private set; }

        public void SetProgressBarStepCount(int count)
        {
            ProgressBarStepCount = count;
        }

        public void UpdateProgressText(string text)
        {
            ProgressText = text;
        }
    }
}
