
/*
 * Holds plain data types for the eye-tracking layer: a region value with an id, a name and a
 * rectangle, and small event-argument classes. These carry a region id, a raw gaze point, a
 * tracked eye, a profile name or a changed setting. Each value is given once through a
 * constructor.
 */
namespace ZalreRia.Redbox.FrameworkAbstraction.Eyetracking
{
  public struct InteractionRegion
  {
    public int Id;
    public string Name;
    public RegionRect Rect;

    /// <summary>
    /// Fills the rectangle field by field from the four coordinates, so a region is built from
    /// plain numbers without first making a RegionRect.
    /// </summary>
    public InteractionRegion(int id, string name, double x, double y, double width, double height)
    {
      Id = id;
      Name = name;
      Rect.X = x;
      Rect.Y = y;
      Rect.Width = width;
      Rect.Height = height;
    }
  }

    public sealed class RegionEventArgs
    {
        public RegionEventArgs(int id)
        {
            Id = id;
        }

        /// <summary>
        /// Unlike the other argument classes, whose setters are private, the setter here is
        /// internal, so code in the same assembly can change the id after construction.
        /// </summary>
        public int Id { get; internal set; }
    }

    public sealed class RawGazePointEventArgs
    {
        public RawGazePointEventArgs(double x, double y)
        {
            // Wraps the two raw coordinates into a GazePoint once, at construction.
            GazePoint = new GazePoint { X = x, Y = y };
        }

        public GazePoint GazePoint { get; private set; }
    }

    public sealed class EyeChangedEventArgs
    {
        public EyeChangedEventArgs(TrackedEye trackedEyeType)
        {
            TrackedEyeType = trackedEyeType;
        }

        public TrackedEye TrackedEyeType { get; private set; }
    }

    public sealed class EyeTrackingProfileEventArgs
    {
        public EyeTrackingProfileEventArgs(string profileName)
        {
            ProfileName = profileName;
        }

        public string ProfileName { get; private set; }
    }

    public class EyeTrackingSettingChangedEventArgs
    {
        public EyeTrackingSettingChangedEventArgs(EyeTrackingSetting setting)
        {
            Setting = setting;
        }

        public EyeTrackingSetting Setting { get; private set; }
    }
}
