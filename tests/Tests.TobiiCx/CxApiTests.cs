using System;
using System.ComponentModel;
using System.Threading;
using Tobii.Cx.Client;
using Tobii.Cx.Common;
using Tobii.Cx.Common.Events;
using Xunit;

namespace Tests.TobiiCx
{
    public class CxApiTests
    {
        [Fact]
        public void BacklightLevelTakesTheValueTheBoardConfirms()
        {
            // The project's own switch to its service dummy (read once per process).
            Environment.SetEnvironmentVariable("CX_SERVER_DUMMY", "1");
            var api = CxApi.Instance;
            api.Connect();

            using (var changed = new ManualResetEventSlim())
            {
                PropertyChangedEventHandler handler = (s, e) => { if (e.PropertyName == "LcdBacklightLevel") changed.Set(); };
                api.PropertyChanged += handler;
                api.LcdBacklightLevel = LcdBacklightLevel.Level_4;
                Assert.True(changed.Wait(5000));
                api.PropertyChanged -= handler;
            }

            Assert.Equal(LcdBacklightLevel.Level_4, api.LcdBacklightLevel);
        }

        [Fact]
        public void ABoardResponseKeepsItsWholeLastArgument()
        {
            // Four leading characters, the argument, one trailing character.
            var args = new IntEventArgs(PowerBoardEvent.MountedModeAllowCompleted, true, "!MA 42\r");

            Assert.True(args.ValidArguments);
            Assert.Equal(42, args.Value);
        }
    }
}
