/*
 * Moves the picture viewer to the next, previous, first or last picture. The move is kept as one
 * property named Navigate, holding the enum's integer value as text. ShowDialog writes that
 * property, and GetDetails and Execute read it back through GetNavigation before describing or
 * performing the move.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Commands.Dialogs;
using System.Windows.Forms;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class NavigateInViewer : PluginCommandClass<PictureViewerDocument>
    {
        public const string CommandID = "{3AA442C8-7F06-4a45-AF56-24A191D25D31}";

        public const string ViewerNavigateName = "Navigate";

        public NavigateInViewer()
            : base(CommandID, Resources.CommandChangeViewerPictureName, Resources.CommandChangeViewerPictureDescription, Resources.PluginName, Resources.PictureViewerSlideshowSubGroup)
        {
            this.HasDialog = true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            ViewerMoveOptions moveTo = this.GetNavigation(properties);
            switch (moveTo)
            {
                case ViewerMoveOptions.toTop:
                    return Resources.NavigateTop;
                case ViewerMoveOptions.toBottom:
                    return Resources.NavigateBottom;
                case ViewerMoveOptions.next:
                    return Resources.NavigateNext;
                case ViewerMoveOptions.previous:
                    return Resources.NavigatePrevious;
            }
            return "";
        }

        public override void Execute(List<IProperty> properties)
        {
            this.ExecuteCount++;
            ViewerMoveOptions moveTo = this.GetNavigation(properties);
            // ExecuteCount is raised before the move, so it counts the attempt even if Move
            // throws.
            this.Document.PictureLibrary.Viewer.Move(moveTo);
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            // The dialog opens on the stored move, or on next when none is stored.
            NavigateInViewerDialog frm = new NavigateInViewerDialog(this.Name, this.GetNavigation(properties));
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Clearing first leaves exactly one Navigate entry; for example, toBottom is
                // stored as its integer value turned into text by ToString. Cancel leaves
                // properties untouched and returns false.
                properties.Clear();
                properties.Add(new PropertyClass(ViewerNavigateName, ((int)frm.MoveTo).ToString()));
                return true;
            }
            return false;
        }

        private ViewerMoveOptions GetNavigation(List<IProperty> properties)
        {
            // When the property is absent, ViewerMoveOptions.next is used. It must stay a defined member,
            // or GetDetails returns empty text.
            return (ViewerMoveOptions)GetPropertyValue(properties, ViewerNavigateName, (int)ViewerMoveOptions.next);
        }
    }
}
