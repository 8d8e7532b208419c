using System;
using System.Threading;
using System.Windows.Forms;

namespace LanriNia.Communicator.Utilities.DotNet
{
    /// <summary>
    /// As <see cref="System.Threading.Mutex"/>, only prevents 
    /// threads from execution &amp; thus incurs no Kernel transition cost 
    /// when <see cref="WaitOne()"/>, <see cref="Enter()"/>, or 
    /// <see cref="Leave()"/>ing. 
    /// 
    /// Usage Guidelines: DO use an event when you don't want to 
    /// prevent spinning. I.e., short/non-blocking operations like 
    /// editing a collection -- NOT file reads, for example. 
    /// DO consider kernel kick frequency when examining performance. 
    /// </summary>
    public sealed class SuspendThreadEvent
    {
        private const int Iterations = 20;
        private int _executing; //default is false

        public void WaitOne()
        {
            WaitOne(-1);
        }

        public void WaitOne(TimeSpan timeout)
        {
            WaitOne((int)timeout.TotalMilliseconds);
        }

        public void WaitOne(int millisecondsTimeout)
        {
            var i = millisecondsTimeout == Timeout.Infinite ? long.MaxValue : (long)millisecondsTimeout / Iterations;
            while (IsSet && 0 < i)
            {
                // Wait for a short time
                Thread.SpinWait(Iterations);
                //Give some chance to the thread sender
                i--;
                Application.DoEvents();
            }
        }

        public bool IsSet
        {
            get { return _executing == 1; }
        }

        public void Leave()
        {
            //set as false
            Interlocked.Exchange(ref _executing, 0);
        }

        public void Enter()
        {
            //set as true
            Interlocked.Exchange(ref _executing, 1);
        }
    }
}
