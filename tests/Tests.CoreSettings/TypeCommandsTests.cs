using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LanriNia.Communicator.CoreSettings.EyeTracking.Activation;
using LanriNia.Communicator.CoreSettings.EyeTracking.Feedback;
using VSCommunicatorLib;
using Xunit;

namespace Tests.CoreSettings
{
    public class TypeCommandsTests
    {
        // The activation, dwell feedback and static feedback type commands, each with the type chosen
        // in its dialog, set the eye tracker; the activation type check box (for Dwell) is redrawn checked.
        [Fact]
        public void TypeCommandsSetTheTrackerAndTheCheckBoxFollows()
        {
            var host = new PluginHost("Page 1");
            MyTobiiWrapper tracker = host.Document.Application.Tools.MyTobiiWrapper;
            tracker.ClickType = tracker.FeedBackType = tracker.StaticFeedBackType = 2;
            DisplayButton dwell = host.AddButton(ActivationTypeCheckBox.ButtonTypeID);
            host.ShowPage();
            Assert.Equal("", dwell.TextObject.Text);
            var dialogs = new List<string>();

            host.ScriptDialog.ClearExecuteScript();
            foreach (string commandId in new[] { ActivationTypeCommand.CommandID, DwellFeedbackTypeCommand.CommandID, StaticFeedbackTypeCommand.CommandID })
            {
                host.ScriptDialog.AddCommand(commandId);
                host.ScriptDialog.AddCommandProperty("CommandName", "0");
            }
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (sender, e) => System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList().ForEach(f => { dialogs.Add(f.Text); f.Close(); });
                timer.Start();
                host.ScriptDialog.ExcecuteScript();
            }

            Assert.Empty(dialogs);
            Assert.Equal(new short[] { 0, 0, 0 }, new[] { tracker.ClickType, tracker.FeedBackType, tracker.StaticFeedBackType });
            Assert.Equal("ü", dwell.TextObject.Text);
        }
    }
}
