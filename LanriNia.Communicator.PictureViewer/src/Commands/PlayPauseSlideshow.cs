/*
 * Starts, stops or toggles the picture viewer's slideshow. The choice is kept as one PlayPause
 * property holding the PlayPauseType integer value as text. ShowDialog writes it, and Execute and
 * GetDetails read it through GetPlayPauseType, where a missing property means toggle.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Commands.Dialogs;
using System.Windows.Forms;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class PlayPauseSlideshow : PluginCommandClass<PictureViewerDocument>
    {
        public const string CommandID = "{5B9DCDF0-694F-4279-ABE7-31BBDDA4238F}";

        public const string PlayPauseTypeName = "PlayPause";

        public PlayPauseSlideshow()
            : base(CommandID, Resources.CommandPlayPauseName, Resources.CommandPlayPauseDescription, Resources.PluginName, Resources.PictureViewerSlideshowSubGroup)
        {
            this.HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            PlayPauseType type = this.GetPlayPauseType(properties);
            // play calls Play, pause calls Stop and toggle calls PlayOrPause; a stored value
            // outside these three does nothing.
            switch (type)
            {
                case PlayPauseType.play:
                    this.Document.PictureLibrary.Viewer.Play();
                    break;
                case PlayPauseType.pause:
                    this.Document.PictureLibrary.Viewer.Stop();
                    break;
                case PlayPauseType.toggle:
                    this.Document.PictureLibrary.Viewer.PlayOrPause();
                    break;
            }
        }

        public override string GetDetails(List<IProperty> properties)
        {
            PlayPauseType desiredPlayPause = this.GetPlayPauseType(properties);
            // Uses the same three cases as Execute, each mapped to a resource string; any other
            // value gives empty text.
            switch (desiredPlayPause)
            {
                case PlayPauseType.play:
                    return Resources.ViewerPlay;
                case PlayPauseType.pause:
                    return Resources.ViewerPause;
                case PlayPauseType.toggle:
                    return Resources.ViewerToggle;
            }
            return "";
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            // The dialog starts from the stored choice, or from toggle when none is stored.
            PlayPauseDialog frm = new PlayPauseDialog(this.Name, GetPlayPauseType(properties));
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Clearing first leaves a single PlayPause entry in place of any earlier one; on
                // cancel the list is kept as it was and false is returned.
                properties.Clear();
                properties.Add(new PropertyClass(PlayPauseTypeName, ((int)frm.DesiredPlayPause).ToString()));
                return true;
            }
            return false;
        }

        private PlayPauseType GetPlayPauseType(List<IProperty> properties)
        {
            // An absent property falls back to PlayPauseType.toggle, which must stay a defined PlayPauseType member
            // for Execute to act.
            return (PlayPauseType)GetPropertyValue(properties, PlayPauseTypeName, (int)PlayPauseType.toggle);
        }
    }
}
