using System;
using System.Windows.Forms;

namespace LanriNia.Communicator.Utilities.Forms
{
    /// <summary>
    /// Shows the wait cursor from its creation until it is disposed, then puts back the cursor
    /// that was shown before.
    /// </summary>
    public sealed class WaitCursorScope : IDisposable
    {
        private readonly Cursor _previous;
        private bool _disposed;

        public WaitCursorScope()
        {
            _previous = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;
            Cursor.Current = _previous;
        }
    }
}
