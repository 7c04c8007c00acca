// Stand-in for the DevExpress WinForms suite (not served by any registry): the scheduler control
// is a WinForms list view of the appointments of its storage that start in the shown period (a
// day, a week or a month from its start day), one line each with its start, end, text and
// description. Double-clicking a line (or Enter) opens the appointment: the control raises
// EditAppointmentFormShowing, and shows no edit form of its own.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraScheduler
{
    public enum SchedulerViewType { Day, Week, Month }

    public class AppointmentFormEventArgs : EventArgs
    {
        public AppointmentFormEventArgs(Appointment appointment)
        {
            Appointment = appointment;
        }

        public Appointment Appointment { get; }

        /// <summary>Set by a handler that has shown its own form.</summary>
        public bool Handled { get; set; }
    }

    public delegate void AppointmentFormEventHandler(object sender, AppointmentFormEventArgs e);

    public class AppointmentDisplayTextEventArgs : EventArgs
    {
        public AppointmentDisplayTextEventArgs(Appointment appointment)
        {
            Appointment = appointment;
            Text = appointment.Subject;
            Description = appointment.Description;
        }

        public Appointment Appointment { get; }

        public string Text { get; set; }

        public string Description { get; set; }
    }

    public delegate void AppointmentDisplayTextEventHandler(object sender, AppointmentDisplayTextEventArgs e);

    public class SchedulerControl : ListView
    {
        private SchedulerStorage _storage;
        private DateTime _start = DateTime.Today;
        private SchedulerViewType _activeViewType = SchedulerViewType.Week;

        public SchedulerControl()
        {
            View = View.Details;
            FullRowSelect = true;
            HideSelection = false;
            MultiSelect = false;
            Columns.Add("Start", 130);
            Columns.Add("End", 130);
            Columns.Add("Subject", 260);
            Columns.Add("Description", 320);
        }

        public SchedulerStorage Storage
        {
            get => _storage;
            set
            {
                _storage = value;
                RefreshData();
            }
        }

        /// <summary>The first day shown.</summary>
        public DateTime Start
        {
            get => _start;
            set
            {
                _start = value.Date;
                RefreshData();
            }
        }

        public SchedulerViewType ActiveViewType
        {
            get => _activeViewType;
            set
            {
                _activeViewType = value;
                RefreshData();
            }
        }

        /// <summary>The period shown: from the start day for a day, a week or a month.</summary>
        public TimeInterval VisibleInterval =>
            new TimeInterval(Start, ActiveViewType == SchedulerViewType.Day ? Start.AddDays(1)
                : ActiveViewType == SchedulerViewType.Week ? Start.AddDays(7) : Start.AddMonths(1));

        /// <summary>The appointments of the lines shown, in their order.</summary>
        public IList<Appointment> Appointments => Items.Cast<ListViewItem>().Select(i => (Appointment)i.Tag).ToList();

        public IList<Appointment> SelectedAppointments => SelectedItems.Cast<ListViewItem>().Select(i => (Appointment)i.Tag).ToList();

        /// <summary>Raised when an appointment is opened, before an edit form would show.</summary>
        public event AppointmentFormEventHandler EditAppointmentFormShowing;

        /// <summary>Raised for each appointment shown: the handler may change its text and description.</summary>
        public event AppointmentDisplayTextEventHandler InitAppointmentDisplayText;

        /// <summary>Lists the storage's appointments of the shown period again.</summary>
        public void RefreshData()
        {
            BeginUpdate();
            Items.Clear();
            if (_storage != null)
            {
                foreach (var appointment in _storage.GetAppointments(VisibleInterval))
                {
                    var display = new AppointmentDisplayTextEventArgs(appointment);
                    InitAppointmentDisplayText?.Invoke(this, display);
                    var item = new ListViewItem(new[]
                    {
                        appointment.Start.ToString("g", CultureInfo.CurrentCulture),
                        appointment.End.ToString("g", CultureInfo.CurrentCulture), display.Text, display.Description
                    }) { Tag = appointment };
                    Items.Add(item);
                }
            }
            EndUpdate();
        }

        /// <summary>Opens an appointment as a double click on it does.</summary>
        public void ShowEditAppointmentForm(Appointment appointment)
        {
            EditAppointmentFormShowing?.Invoke(this, new AppointmentFormEventArgs(appointment));
        }

        protected override void OnItemActivate(EventArgs e)
        {
            base.OnItemActivate(e);
            var appointment = SelectedAppointments.FirstOrDefault();
            if (appointment != null)
                ShowEditAppointmentForm(appointment);
        }
    }
}
