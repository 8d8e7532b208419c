using System;
using LanriNia.Communicator.GSMContracts.Utils;
using Xunit;

namespace Tests.GSMContracts
{
    public class MultiTimerTests
    {
        // The shared multi timer that the GSM device states poll with; ticks come through the message loop.
        [Fact]
        public void RegisteredHandlersTickAtTheirOwnPaceUntilUnregistered()
        {
            MultiTimer timer = TimerFactory.Instance.MultiTimer;
            int fast = 0, slow = 0;
            int fastId = timer.Register(() => fast++, TimeSpan.FromMilliseconds(30));
            int slowId = timer.Register(() => slow++, TimeSpan.FromMilliseconds(300));

            FormTimerThreading.Delay(TimeSpan.FromMilliseconds(700));
            timer.Unregister(fastId);
            timer.Unregister(slowId);
            int fastSeen = fast;
            FormTimerThreading.Delay(TimeSpan.FromMilliseconds(150));

            Assert.InRange(slow, 1, 3);
            Assert.True(fastSeen > 3 * slow, $"fast {fastSeen}, slow {slow}");
            Assert.Equal(fastSeen, fast);
        }

        static int _staticTicks;

        static void StaticTick()
        {
            _staticTicks++;
        }

        // A static method has no target object: it is registered and ticks like any other handler.
        [Fact]
        public void AStaticHandlerIsRegisteredAndTicks()
        {
            MultiTimer timer = TimerFactory.Instance.MultiTimer;
            int id = timer.Register(StaticTick, TimeSpan.FromMilliseconds(30));
            FormTimerThreading.Delay(TimeSpan.FromMilliseconds(300));
            timer.Unregister(id);

            Assert.NotEqual(-1, id);
            Assert.True(_staticTicks > 0);
        }
    }
}
