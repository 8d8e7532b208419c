/*
 * Carries a dialog's last size and location, plus flags for whether the user changed each one, so
 * ButtonTypeEditor can hand them to the next EditButtonTypeDialog it opens.
 */
using System.Drawing;

namespace LanriNia.Communicator.PluginHandler
{
  public class DialogStartupPositionArgs
  {
    private Size _previousSize;
    private Point _previousLocation;
    private bool  _locationChanged;
    private bool _sizeChanged;

    public bool HasUserChangedLocation
    {
      get { return _locationChanged; }
      set { _locationChanged = value; }
    }

    public Point PreviousLocation
    {
      get { return _previousLocation; }
      set { _previousLocation = value; }
    }

    public Size PreviousSize
    {
      get { return _previousSize; }
      set { _previousSize = value; }
    }

    public bool HasUserChangedSize
    {
      get { return _sizeChanged; }
      set { _sizeChanged = value; }
    }
  }
}
