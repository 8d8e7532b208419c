/*
 * Command that has the application's speech controller say the description of the picture that is
 * current in the viewer.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PictureViewer.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class ReadDescription : PluginCommandClass< PictureViewerDocument>
    {
        public const string CommandID = "{B1A79FC8-82F4-4c3c-877B-40509107F36C}";

        public ReadDescription()
            : base(CommandID, Resources.CommandReadViewerDescriptionName, Resources.CommandReadViewerDescriptionDescription,
                    Resources.PluginName, Resources.PictureViewerSlideshowSubGroup)
        {
        }

        public override void Execute(List<LanriNia.Communicator.PluginBase.IProperty> properties)
        {
            Picture pic = base.Document.PictureLibrary.Viewer.GetCurrent();

            // Nothing is spoken when no picture is current or the picture has no description, so
            // running the command on an empty viewer does nothing.
            if (pic != null && !string.IsNullOrEmpty(pic.Description))
            {
                (Document.DisplayDocument.Application.Tools.SpeechController).SpeakSentence(pic.Description, false);
            }
        }
    }
}
