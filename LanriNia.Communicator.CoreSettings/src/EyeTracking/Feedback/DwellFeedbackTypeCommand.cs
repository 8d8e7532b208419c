/*
 * Reads and writes the dwell feedback type on the eye tracker wrapper, describes a stored type,
 * and lets the user choose one in a dialog. ShowDialog saves the choice as an integer string under
 * the "CommandName" property key. GetDetails and ExecuteMpaci2Command read that same key back. The
 * execute path writes the value to the wrapper and then asks the document to refresh the dwell
 * feedback button types, so buttons show the new setting.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;

using VSCommunicatorLib;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Feedback
{
    /// <summary>
    /// Command with a dialog whose single stored property holds the numeric value of a
    /// DwellFeedbackType.
    /// </summary>
    public class DwellFeedbackTypeCommand : TecSDKCommand
    {
        /// <summary>
        /// Fixed identifier passed to the base class; stored commands refer to this command by it.
        /// </summary>
        public const string CommandID = "{D5E4EE0B-8212-4093-A915-E58CDABAD79A}";
        /// <summary>
        /// Property key under which the chosen feedback type is stored and read back.
        /// </summary>
        public const string CommandName = "CommandName";

        public DwellFeedbackTypeCommand()
            : base(CommandID,
                Resources.EyeTrackingDwellFeedbackTypeCommandName,
                Resources.EyeTrackingDwellFeedbackTypeCommandDescription,
                Resources.MainGroup,
                Resources.SubEyeTracking)
        {
            // Makes the host open ShowDialog to configure this command.
            HasDialog = true;
        }
        
        public override void ExecuteMpaci2Command(List<IProperty> properties)
        {
            short current = Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.FeedBackType;
            // The wrapper's current type is passed as the fallback value, and the result is
            // narrowed to short to match the wrapper property.
            short value = (short)GetPropertyValue(properties, CommandName, current);
            Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.FeedBackType = value;
            // Without this refresh, buttons that show the dwell feedback type keep their old
            // state.
            Document.UpdateEyeTrackingDwellFeedbackButtonTypes();
        }

        public override string GetDetails(List<IProperty> properties)
        {
            string details = string.Empty;
            int i;
            // "undef" fails to parse, so a missing property gives an empty detail string; a parsed
            // number that matches no case below also leaves it empty.
            if (int.TryParse(GetPropertyValue(properties, DwellFeedbackTypeCommand.CommandName, "undef"), out i))
            {
                DwellFeedbackType progressValue = (DwellFeedbackType)i;
                switch (progressValue) 
                {
                    case DwellFeedbackType.Clock: 
                        details = Resources.EyeTrackingFeedbackTypeClockDetails;
                        break;
                    case DwellFeedbackType.ShrinkingDot: 
                        details = Resources.EyeTrackingFeedbackTypeShrinkingDotDetails;
                        break;
                    case DwellFeedbackType.Invisible: 
                        details = Resources.EyeTrackingFeedbackTypeInvisibleDetails;
                        break;
                }
            }
            return details;
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            using (DwellFeedbackTypeDialog dialog = new DwellFeedbackTypeDialog())
            {
                dialog.DialogText = Name;
                int i;
                if (int.TryParse(GetPropertyValue(properties, DwellFeedbackTypeCommand.CommandName, "undef"), out i))
                {
                    // If the stored value does not parse, the dialog keeps its own initial
                    // selection.
                    dialog.FeedbackType = (DwellFeedbackType)i;
                }
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // The list is cleared first so that it holds only the one new entry; on Cancel
                    // it is left untouched.
                    properties.Clear();
                    // The enum is stored as its integer in text form, which is the form GetDetails
                    // and ExecuteMpaci2Command parse.
                    properties.Add(new PropertyClass(DwellFeedbackTypeCommand.CommandName, ((int)dialog.FeedbackType).ToString()));
                }
                return (result == DialogResult.OK);
            }

        }
    }
}
