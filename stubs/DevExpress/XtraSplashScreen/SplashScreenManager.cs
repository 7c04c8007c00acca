// Stand-in for the DevExpress WinForms suite (not served by any registry): shows a wait form over a
// busy form or control. The wait form runs its own message loop on its own thread, so it paints
// while the parent's thread works; it appears once the delay has passed, so short work shows none.
// The static ShowForm and CloseForm show and close a wait form through the Default manager.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManagerProperties
    {
        /// <summary>Milliseconds that pass before the wait form appears.</summary>
        public int ClosingDelay { get; set; }
    }

    public class SplashScreenManager : Component
    {
        private readonly Control _parent;
        private readonly Type _waitFormType;
        private readonly ManualResetEvent _closed = new ManualResetEvent(false);
        private readonly object _sync = new object();
        private Thread _thread;
        private WaitForm _form;
        private string _caption;
        private string _description;
        private readonly List<Tuple<Enum, object>> _commands = new List<Tuple<Enum, object>>();

        public SplashScreenManager(Form parentForm, Type waitFormType, bool useFadeIn, bool useFadeOut, int closingDelay)
        {
            _parent = parentForm;
            _waitFormType = waitFormType;
            Properties.ClosingDelay = closingDelay;
        }

        /// <summary>A manager whose wait form appears at once (until ClosingDelay is set).</summary>
        public SplashScreenManager(Form parentForm, Type waitFormType, bool useFadeIn, bool useFadeOut)
            : this(parentForm, waitFormType, useFadeIn, useFadeOut, 0)
        {
        }

        /// <summary>A manager that shows its wait form over a control (the parent type, the kind of control, is kept).</summary>
        public SplashScreenManager(UserControl parentControl, Type waitFormType, bool useFadeIn, bool useFadeOut, Type parentType)
        {
            _parent = parentControl;
            _waitFormType = waitFormType;
        }

        public SplashScreenManagerProperties Properties { get; } = new SplashScreenManagerProperties();

        /// <summary>The properties' ClosingDelay: milliseconds that pass before the wait form appears.</summary>
        public int ClosingDelay
        {
            get => Properties.ClosingDelay;
            set => Properties.ClosingDelay = value;
        }

        /// <summary>The manager of the wait form that ShowForm showed; null while none is shown.</summary>
        public static SplashScreenManager Default { get; private set; }

        /// <summary>True from ShowWaitForm until CloseWaitForm, also while the form waits for its delay to appear.</summary>
        public bool IsSplashFormVisible => _thread != null;

        /// <summary>Shows a wait form over a form through a new Default manager; an open one is closed first.</summary>
        public static void ShowForm(Form parentForm, Type waitFormType, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
        {
            if (Default != null)
            {
                if (throwExceptionIfAlreadyOpened)
                    throw new InvalidOperationException("A wait form is already shown.");
                CloseForm();
            }
            Default = new SplashScreenManager(parentForm, waitFormType, useFadeIn, useFadeOut);
            Default.ShowWaitForm();
        }

        /// <summary>Closes the wait form ShowForm showed, if any.</summary>
        public static void CloseForm()
        {
            var manager = Default;
            Default = null;
            manager?.Dispose();
        }

        /// <summary>Hands a command to the wait form's ProcessCommand on its own thread (once it is shown).</summary>
        public void SendCommand(Enum cmd, object arg)
        {
            lock (_sync)
            {
                if (_form == null)
                    _commands.Add(Tuple.Create(cmd, arg));
                else
                    _form.BeginInvoke(new Action(() => _form?.ProcessCommand(cmd, arg)));
            }
        }

        public void ShowWaitForm()
        {
            if (_thread != null)
                return;
            _closed.Reset();
            var owner = _parent != null && !_parent.IsDisposed
                ? _parent is Form form ? form.Bounds : _parent.RectangleToScreen(_parent.ClientRectangle)
                : Screen.PrimaryScreen.WorkingArea;
            _thread = new Thread(() => Run(owner)) { IsBackground = true, Name = "Wait form" };
            _thread.SetApartmentState(ApartmentState.STA);
            _created.Reset();
            _thread.Start();
            // Mono creates windows through one field shared by all threads: the wait form's windows
            // are made while this thread waits, not later while it may be making its own.
            _created.WaitOne();
        }

        private readonly ManualResetEvent _created = new ManualResetEvent(false);

        private static void CreateHandles(Control control)
        {
            var handle = control.Handle;
            foreach (Control child in control.Controls)
                CreateHandles(child);
        }

        private void Run(Rectangle owner)
        {
            var form = (WaitForm)Activator.CreateInstance(_waitFormType);
            CreateHandles(form); // so BeginInvoke can reach it
            _created.Set();
            if (_closed.WaitOne(Properties.ClosingDelay))
            {
                form.Dispose();
                return;
            }
            lock (_sync)
            {
                if (_closed.WaitOne(0))
                {
                    form.Dispose();
                    return;
                }
                if (_caption != null) form.SetCaption(_caption);
                if (_description != null) form.SetDescription(_description);
                foreach (var command in _commands)
                    form.ProcessCommand(command.Item1, command.Item2);
                _commands.Clear();
                form.Location = new Point(owner.Left + (owner.Width - form.Width) / 2, owner.Top + (owner.Height - form.Height) / 2);
                form.TopMost = true;
                _form = form;
            }
            Application.Run(form);
            lock (_sync)
                _form = null;
            form.Dispose();
        }

        public void SetWaitFormCaption(string caption)
        {
            lock (_sync)
            {
                _caption = caption;
                _form?.BeginInvoke(new Action(() => _form?.SetCaption(caption)));
            }
        }

        public void SetWaitFormDescription(string description)
        {
            lock (_sync)
            {
                _description = description;
                _form?.BeginInvoke(new Action(() => _form?.SetDescription(description)));
            }
        }

        public void CloseWaitForm()
        {
            lock (_sync)
            {
                _closed.Set();
                var form = _form;
                form?.BeginInvoke(new Action(form.Close));
            }
            _thread?.Join(5000);
            _thread = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                CloseWaitForm();
            base.Dispose(disposing);
        }
    }
}
