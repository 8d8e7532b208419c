/*
 * A WinForms user control that hosts the AudioDjStudio component and exposes it as Audio.
 */
using System.Windows.Forms;

namespace LanriNia.Communicator.Audio.PlayFile
{
  internal partial class AudioDjStudioControl : UserControl
  {
    internal AudioDjStudioControl()
    {
      InitializeComponent();
    }

    internal AudioDjStudio.AudioDjStudio Audio
    {
      get { return audioDjStudio1; }
    }
  }
}
