// Stand-in for the DevExpress WinForms suite (not served by any registry): shows a wait form over a
// busy form. The wait form runs its own message loop on its own thread, so it paints while the
// parent's thread works; it appears once the delay has passed, so short work shows none.
using System;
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
        private readonly Form _parentForm;
        private readonly Type _waitFormType;
        private readonly ManualResetEvent _closed = new ManualResetEvent(false);
        private readonly object _sync = new object();
        private Thread _thread;
        private WaitForm _form;
        private string _caption;
        private string _description;

        public SplashScreenManager(Form parentForm, Type waitFormType, bool useFadeIn, bool useFadeOut, int closingDelay)
        {
            _parentForm = parentForm;
            _waitFormType = waitFormType;
            Properties.ClosingDelay = closingDelay;
        }

        public SplashScreenManagerProperties Properties { get; } = new SplashScreenManagerProperties();

        public void ShowWaitForm()
        {
            if (_thread != null)
                return;
            _closed.Reset();
            var owner = _parentForm != null && !_parentForm.IsDisposed ? _parentForm.Bounds : Screen.PrimaryScreen.WorkingArea;
            _thread = new Thread(() => Run(owner)) { IsBackground = true, Name = "Wait form" };
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Start();
        }

        private void Run(Rectangle owner)
        {
            if (_closed.WaitOne(Properties.ClosingDelay))
                return;
            var form = (WaitForm)Activator.CreateInstance(_waitFormType);
            lock (_sync)
            {
                if (_closed.WaitOne(0))
                {
                    form.Dispose();
                    return;
                }
                if (_caption != null) form.SetCaption(_caption);
                if (_description != null) form.SetDescription(_description);
                form.Location = new Point(owner.Left + (owner.Width - form.Width) / 2, owner.Top + (owner.Height - form.Height) / 2);
                form.TopMost = true;
                var handle = form.Handle; // created here, so BeginInvoke can reach it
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
