using LanriNia.Communicator.Utilities.TerminationHandler;
using Xunit;

namespace Tests.Utilities
{
    public class TerminationHandlerTests
    {
        [Fact]
        public void NoTerminationSectionsNestAndARequestIsRecorded()
        {
            // The host's COM object and the plug-ins' singleton share one state.
            var host = new TerminationHandler();
            Assert.True(host.CanTerminate());

            TerminationHandlerSingleton.BeginNoTerminationSection();
            host.BeginNoTerminationSection();
            Assert.False(host.CanTerminate());
            TerminationHandlerSingleton.EndNoTerminationSection();
            Assert.False(TerminationHandlerSingleton.CanTerminate());
            host.EndNoTerminationSection();
            Assert.True(host.CanTerminate());

            // Recorded last: with a request pending, the final End posts WM_CLOSE through user32.
            Assert.False(host.ReceivedTerminationRequest());
            host.OnReceivedTerminateMessage(42);
            Assert.True(TerminationHandlerSingleton.ReceivedTerminationRequest());
        }
    }
}
