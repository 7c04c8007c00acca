/*
 * Shows the wait cursor for the lifetime of a using block, then restores the cursor it replaced.
 */
using System;
using System.Windows.Forms;

namespace VelviNex.Core.Utils
{
    public class WaitCursor : IDisposable
    {
        private readonly Cursor old;
        private bool isDisposed;

        public WaitCursor()
        {
            old = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            // Repeated Dispose calls restore the cursor only once.
            if (isDisposed) return;
            Cursor.Current = old;
            isDisposed = true;
        }
    }
}
