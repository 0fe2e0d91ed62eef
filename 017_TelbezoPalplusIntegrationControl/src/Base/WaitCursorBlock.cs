/*
 * Shows a wait cursor for as long as any WaitCursorBlock is undisposed, with the instances sharing
 * a static list that counts the blocks currently alive. Creating a block adds it and sets the busy
 * cursor. Disposing it removes it and clears the cursor only once no other block remains. SetState
 * targets the WinForms Form if one is set, otherwise the WPF Dispatcher, and otherwise the WPF
 * mouse override directly.
 */
using System;
using System.Collections.Generic;
using WinForms = System.Windows.Forms;
using System.Windows;
using System.Windows.Threading;

namespace Telbezo.Palplus.Integration.Controls.Base
{

    public class WaitCursorBlock : IDisposable
    {

        private delegate void dSetState(bool busy);

        private static WinForms.Form _form = null;

        private static Dispatcher _dispatcher = null;

        /// <summary>
        /// Active blocks, locked on itself, so nested or concurrent blocks keep the cursor busy
        /// until the last one is disposed.
        /// </summary>
        private static readonly List<WaitCursorBlock> _waitCursors = new List<WaitCursorBlock>();

        public static WinForms.Form Form
        {
            get
            {
                return (_form);
            }
            set
            {
                _form = value;
                // Form and Dispatcher exclude each other, so setting one clears the other and
                // SetState takes only one path.
                _dispatcher = null;
            }
        }

        public static Dispatcher Dispatcher
        {
            get
            {
                return (_dispatcher);
            }
            set
            {
                _dispatcher = value;
                _form = null;
            }
        }

        public WaitCursorBlock()
        {
            lock (_waitCursors)
            {
                _waitCursors.Add(this);
            }

            SetState(true);
        }

        private void SetState(bool busy)
        {
            if (_form != null)
            {
                if (_form.InvokeRequired)
                {
                    // Invoke waits until SetState has re-run on the form's thread, so the cursor
                    // is updated before the constructor or Dispose returns.
                    _form.Invoke(new dSetState(SetState), new object[] { busy });
                }
                else
                {
                    _form.Cursor = (busy ? WinForms.Cursors.WaitCursor : null);
                }
            }
            else if (_dispatcher != null)
            {
                if (_dispatcher.CheckAccess() == false)
                {
                    _dispatcher.Invoke(new dSetState(SetState), new object[] { busy });
                }
                else
                {
                    System.Windows.Input.Mouse.OverrideCursor = (busy ? System.Windows.Input.Cursors.Wait : null);
                }
            }
            else
            {
                try
                {
                    // With neither a form nor a dispatcher set, any exception here is ignored, so
                    // a block can still be used where the cursor cannot be changed.
                    System.Windows.Input.Mouse.OverrideCursor = (busy ? System.Windows.Input.Cursors.Wait : null);
                }
                catch
                {
                }
            }
        }

        public void Dispose()
        {
            bool busy;
            lock (_waitCursors)
            {
                _waitCursors.Remove(this);

                // Computed under the lock; for example, with an outer and an inner block,
                // disposing the inner one leaves a count of 1, so busy stays true.
                busy = (_waitCursors.Count > 0);
            }

            SetState(busy);
        }

    }
}
