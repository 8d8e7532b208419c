/*
 * Offers four viewer moves (next, previous, top and bottom) as radio buttons, checks the one
 * matching the previous setting, and turns the checked button back into a ViewerMoveOptions value
 * through MoveTo.
 */
using System.Windows.Forms;

namespace LanriNia.Communicator.PictureViewer.Commands.Dialogs
{
    public partial class NavigateInViewerDialog : LanriNia.Communicator.PluginUtilities.CommandDialog
    {
        public ViewerMoveOptions MoveTo
        {
            get
            {
                // The buttons are tested in the order bottom, next, previous; when none of these
                // is checked the result is toTop.
                if (_radioBottom.Checked)
                {
                    return ViewerMoveOptions.toBottom;
                }
                if (_radioNext.Checked)
                {
                    return ViewerMoveOptions.next;
                }
                if (_radioPrevious.Checked)
                {
                    return ViewerMoveOptions.previous;
                }
                return ViewerMoveOptions.toTop;
            }
        }

        public NavigateInViewerDialog(string name, ViewerMoveOptions previous)
            : base()
        {
            this.InitializeComponent();
            this.DialogText = name;
            switch (previous)
            {
                case ViewerMoveOptions.toTop:
                    _radioTop.Checked = true;
                    break;
                case ViewerMoveOptions.toBottom:
                    _radioBottom.Checked = true;
                    break;
                case ViewerMoveOptions.next:
                    _radioNext.Checked = true;
                    break;
                case ViewerMoveOptions.previous:
                    _radioPrevious.Checked = true;
                    break;
                // A value outside the four known members checks next, the same move
                // NavigateInViewer falls back to when its property is absent.
                default:
                    _radioNext.Checked = true;
                    break;
            }
        }
    }
}
