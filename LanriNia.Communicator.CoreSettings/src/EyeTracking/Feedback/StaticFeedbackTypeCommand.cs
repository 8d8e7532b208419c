/*
 * Reads and writes the static feedback type on the eye tracker wrapper, describes a stored type,
 * and lets the user choose one in a dialog. The chosen StaticFeedbackType is stored as an integer
 * string under the "CommandName" key. ExecuteMpaci2Command reads that key back, with the wrapper's
 * current value as fallback, and writes it to the wrapper. It then refreshes the static feedback
 * button types. Only Circle and Invisible have detail texts and dialog choices.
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
    /// StaticFeedbackType.
    /// </summary>
    public class StaticFeedbackTypeCommand : TecSDKCommand
    {
        public const string CommandID = "{1E51DAAA-0723-4456-B3A1-75BE706CBBD1}";
        /// <summary>
        /// Property key for the stored type, the same text that the dwell command uses for its own
        /// key.
        /// </summary>
        public const string CommandName = "CommandName";

        public StaticFeedbackTypeCommand()
            : base(CommandID,
                Resources.EyeTrackingStaticFeedbackTypeCommandName,
                Resources.EyeTrackingStaticFeedbackTypeCommandDescription,
                Resources.MainGroup,
                Resources.SubEyeTracking)
        {
            HasDialog = true;
        }
        
        public override void ExecuteMpaci2Command(List<IProperty> properties)
        {
            short current = Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.StaticFeedBackType;
            // The current wrapper value is the fallback, and the result is narrowed to short for
            // the wrapper property.
            short value = (short)GetPropertyValue(properties, CommandName, current);
            Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.StaticFeedBackType = value;
            // Keeps buttons that show the static feedback type in step with the new value.
            Document.UpdateEyeTrackingStaticFeedbackButtonTypes();
        }

        public override string GetDetails(List<IProperty> properties)
        {
            string details = string.Empty;
            int i;
            // A missing property falls back to "undef", which fails to parse, so GetDetails
            // returns an empty string; numbers other than Circle or Invisible give an empty string
            // too.
            if (int.TryParse(GetPropertyValue(properties, CommandName, "undef"), out i))
            {
                StaticFeedbackType progressValue = (StaticFeedbackType)i;
                switch (progressValue)
                {
                    case StaticFeedbackType.Circle:
                        details = Resources.EyeTrackingFeedbackTypeFilledCricleDetails;
                        break;
                    case StaticFeedbackType.Invisible:
                        details = Resources.EyeTrackingFeedbackTypeInvisibleDetails;
                        break;
                }
            }
            return details;
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            using (StaticFeedbackTypeDialog dialog = new StaticFeedbackTypeDialog())
            {
                dialog.DialogText = Name;
                int i;
                if (int.TryParse(GetPropertyValue(properties, StaticFeedbackTypeCommand.CommandName, "undef"), out i))
                {
                    // Only applied when the stored text parses; otherwise the dialog starts with
                    // its designer default.
                    dialog.FeedbackType = (StaticFeedbackType)i;
                }
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // Replaces any earlier entries so the list holds exactly the new choice;
                    // Cancel leaves it as it was.
                    properties.Clear();
                    properties.Add(new PropertyClass(StaticFeedbackTypeCommand.CommandName, ((int)dialog.FeedbackType).ToString()));
                }
                return (result == DialogResult.OK);
            }

        }
    }
}
