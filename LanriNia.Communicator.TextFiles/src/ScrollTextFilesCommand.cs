/*
 * Configures and runs a scroll command for the text file list. ShowDialog stores a single
 * ScrollDirection property as its integer text, GetDetails turns it back into a label, and Execute
 * reads it (defaulting to Down) to move the shared view handler's list by one page or back to the
 * top. After each run the file list buttons and the scroll status buttons are redrawn so they
 * match the handler's offset.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Properties;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.TextFiles
{
    class ScrollTextFilesCommand : PluginCommandClass<TextFilesPlugin>
    {
        public const string CommandID = "{4300DE88-6A24-40d5-AD18-77918CD12CB7}";
        public const string PropertyScrollDirection = "ScrollDirection";
        
        public ScrollTextFilesCommand()
            : base(CommandID,
                   TextFilesResource.ScrollTextFiles,
                   TextFilesResource.ScrollTextFilesDescription,
                   TextFilesResource.TextFilesGroup,
                   TextFilesResource.TextFilesListSubGroup)
        {
            // Marks the command as having a setup dialog, which ShowDialog below provides.
            this.HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            var display = Document.DisplayDocument;

            var button = display.PressedButton;
            if (button != null)
            {
                var buttonObject = (IDisplayObject)button;
                // Page size is the highest list index of file buttons on the pressed button's page
                // plus one, so buttons indexed 0 to 4 give 5 files per scroll step.
                int displayNrOfFiles = buttonObject.Page.GetHighestListIndexByType(TextFilesButtonType.ButtonTypeID) + 1;
                int scrollDirection = GetPropertyValue(properties, PropertyScrollDirection, (int)ScrollDirection.Down);
                if (scrollDirection == (int)ScrollDirection.Down)
                {
                    Document.TextFilesHandler.ViewTextFilesHandler.ScrollTextFilesDown(displayNrOfFiles);
                }
                else if (scrollDirection == (int)ScrollDirection.Up)
                {
                    Document.TextFilesHandler.ViewTextFilesHandler.ScrollTextFilesUp(displayNrOfFiles);
                }
                else
                {
                    // Any value other than Down or Up, including Top, jumps to the top.
                    Document.TextFilesHandler.ViewTextFilesHandler.ScrollTextFilesToTop();
                }
            }
            else
            {
                // Without a pressed button there is no page to size a step from, so only Top is
                // acted on and Down or Up do nothing.
                int scrollDirection = GetPropertyValue(properties, PropertyScrollDirection, (int)ScrollDirection.Down);
                if (scrollDirection == (int)ScrollDirection.Top)
                {
                    Document.TextFilesHandler.ViewTextFilesHandler.ScrollTextFilesToTop();
                }
            }

            // Runs on every path, even when nothing scrolled, so the list and its status text are
            // redrawn from the handler's current offset.
            var buttonTypeHandler = display.Application.Tools.ButtonTypeHandler;
            buttonTypeHandler.UpdateButtonsByType(TextFilesButtonType.ButtonTypeID);
            buttonTypeHandler.UpdateButtonsByType(TextFilesScrollStatusButtonType.ButtonTypeID);
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            var d = new ScrollDirectionDialog(this.Name);
            d.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, PropertyScrollDirection, (int)ScrollDirection.Down);
            if (d.ShowDialog() == DialogResult.OK)
            {
                // OK replaces every stored property with the single direction value; Cancel
                // returns false and leaves the list untouched.
                properties.Clear();
                properties.Add(new PropertyClass(PropertyScrollDirection, ((int)d.ScrollDirection).ToString()));
                return true;
            }
            else
            {
                return false;
            }
        }

        public override string GetDetails(List<IProperty> properties)
        {
            var scrollDirection = (ScrollDirection)GetPropertyValue(properties, PropertyScrollDirection, (int)ScrollDirection.Down);
            switch (scrollDirection)
            {
                case ScrollDirection.Down:
                    return TextFilesResource.Down;
                case ScrollDirection.Up:
                    return TextFilesResource.Up;
                case ScrollDirection.Top:
                    return TextFilesResource.Top;
            }
            // Values outside the three known directions produce an empty detail text.
            return string.Empty;
        }
    }
}
