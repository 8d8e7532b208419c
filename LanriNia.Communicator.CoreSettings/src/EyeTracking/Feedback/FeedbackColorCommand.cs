/*
 * Copies the pressed button's background colour to the eye tracker as the idle feedback colour.
 * The stored colour has red in its low byte and blue in its third byte. ExecuteMpaci2Command swaps
 * those two bytes and adds an alpha byte taken from the button's transparency, then writes the
 * value and refreshes the colour button types. Exceptions are reported through ExceptionHandler
 * instead of being thrown.
 */
using System;
using System.Collections.Generic;

using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;

using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Feedback
{
    public class FeedbackColorCommand : TecSDKCommand
    {
        public const string CommandID = "{990D3BDD-9085-49dc-9514-12CE86FC7167}";

        public FeedbackColorCommand()
            : base(CommandID,
                Resources.EyeTrackingFeedbackColorCommandName,
                Resources.EyeTrackingFeedbackColorCommandDescription,
                Resources.MainGroup,
                Resources.SubEyeTracking)
        {
            // The colour comes from the pressed button, so this command only works from a button.
            ButtonOnlyCommand = true;
        }

        public override void ExecuteMpaci2Command(List<IProperty> properties)
        {
            try
            {
                DisplayButton button = Document.DisplayDocument.PressedButton;
                int rgbColor = button.BackgroundColor;

                // The alpha byte is 0 when the button is transparent; otherwise -0x1000000, which
                // in 32 bits is 0xFF000000, or fully opaque.
                long transparent = button.Transparent ? 0x00000000 : -0x1000000;

                // The low and high colour bytes swap and green stays in place. For example,
                // 0x0000FF on an opaque button becomes 0xFFFF0000.
                int ARGBcolor = (int)(transparent | ((rgbColor & 0x0000ff) << 16) | (rgbColor & 0x00ff00) | ((rgbColor & 0xff0000) >> 16));

                SetFeedbackColor(ARGBcolor);
            }
            catch (Exception ex)
            {
                ExceptionHandler.ShowException(ex);
            }
        }

        private void SetFeedbackColor(int feedbackColorARGB)
        {
            Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.FeedBackColorIdle = feedbackColorARGB;
            // Refreshes the buttons that reflect the feedback colour after the wrapper changes.
            Document.UpdateEyeTrackingFeedbackColorButtonTypes();
        }    
    }
}
