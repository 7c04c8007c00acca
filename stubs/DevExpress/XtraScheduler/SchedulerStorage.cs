// Stand-in for the DevExpress WinForms suite (not served by any registry): the scheduler's
// storage keeps its appointments in the table given as its data source, one row each, in the
// columns its mappings name; a series is expanded into its occurrences when asked for a period.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace DevExpress.XtraScheduler
{
    /// <summary>The columns of the storage's table that hold each value of an appointment.</summary>
    public class AppointmentMappingInfo
    {
        public string Start { get; set; }
        public string End { get; set; }
        public string Subject { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string RecurrenceInfo { get; set; }
    }

    /// <summary>A field of the appointments that the storage does not know, and the column that holds it.</summary>
    public class AppointmentCustomFieldMapping
    {
        public AppointmentCustomFieldMapping(string name, string member)
        {
            Name = name;
            Member = member;
        }

        public string Name { get; }

        public string Member { get; }
    }

    public class AppointmentCustomFieldMappingCollection : Collection<AppointmentCustomFieldMapping>
    {
        internal string Member(string name) => this.FirstOrDefault(m => m.Name == name)?.Member;
    }

    public class AppointmentStorage
    {
        private readonly Dictionary<DataRow, Appointment> _appointments = new Dictionary<DataRow, Appointment>();
        private object _dataSource;

        /// <summary>The table of the appointments (a DataTable).</summary>
        public object DataSource
        {
            get => _dataSource;
            set
            {
                _dataSource = value;
                _appointments.Clear();
            }
        }

        public AppointmentMappingInfo Mappings { get; } = new AppointmentMappingInfo();

        public AppointmentCustomFieldMappingCollection CustomFieldMappings { get; } = new AppointmentCustomFieldMappingCollection();

        /// <summary>The appointments of the table's rows, in their order (rows marked deleted left out).</summary>
        public IList<Appointment> Items
        {
            get
            {
                var items = new List<Appointment>();
                if (!(DataSource is DataTable table))
                    return items;
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                        continue;
                    if (!_appointments.TryGetValue(row, out var appointment))
                        _appointments[row] = appointment = new Appointment(this, row);
                    items.Add(appointment);
                }
                return items;
            }
        }

        /// <summary>A new appointment of that kind, in a new row of the table; Add puts the row in.</summary>
        public Appointment CreateAppointment(AppointmentType type)
        {
            if (!(DataSource is DataTable table))
                throw new InvalidOperationException("The storage has no table to keep appointments in.");
            var appointment = new Appointment(this, table.NewRow());
            appointment.Set(Mappings.Type, (int)type);
            if (type == AppointmentType.Pattern)
                appointment.InitRecurrence();
            return appointment;
        }

        public void Add(Appointment appointment)
        {
            if (appointment.Row.RowState == DataRowState.Detached)
                appointment.Row.Table.Rows.Add(appointment.Row);
            _appointments[appointment.Row] = appointment;
        }

        /// <summary>
        /// Takes an appointment out: its row is marked deleted (one taken out already, or never added,
        /// stays as it is). A series goes with its changed and deleted occurrences.
        /// </summary>
        public void Remove(Appointment appointment)
        {
            if (appointment.Row.RowState == DataRowState.Deleted || appointment.Row.RowState == DataRowState.Detached)
                return;
            if (appointment.Type == AppointmentType.Pattern)
                foreach (var exception in Items.Where(a => a.RecurrencePattern == appointment).ToList())
                    exception.Row.Delete();
            appointment.Row.Delete();
        }
    }

    public class SchedulerStorage : Component
    {
        public AppointmentStorage Appointments { get; } = new AppointmentStorage();

        /// <summary>
        /// The appointments that start within the interval, by start: single appointments, changed
        /// occurrences, and the occurrences of each series that were not changed or deleted on their own.
        /// </summary>
        public List<Appointment> GetAppointments(TimeInterval interval)
        {
            var items = Appointments.Items;
            var exceptions = new HashSet<Tuple<Appointment, int>>(items
                .Where(a => a.Type == AppointmentType.ChangedOccurrence || a.Type == AppointmentType.DeletedOccurrence)
                .Select(a => Tuple.Create(a.RecurrencePattern, a.RecurrenceIndex)));
            var result = new List<Appointment>();
            foreach (var appointment in items)
            {
                switch (appointment.Type)
                {
                    case AppointmentType.Pattern:
                        var index = 0;
                        foreach (var start in appointment.RecurrenceInfo.Starts(appointment.Start))
                        {
                            if (start >= interval.End)
                                break;
                            if (interval.Contains(start) && !exceptions.Contains(Tuple.Create(appointment, index)))
                                result.Add(new Appointment(appointment, index, start));
                            index++;
                        }
                        break;
                    case AppointmentType.DeletedOccurrence:
                        break;
                    default:
                        if (interval.Contains(appointment.Start))
                            result.Add(appointment);
                        break;
                }
            }
            return result.OrderBy(a => a.Start).ToList();
        }
    }
}
