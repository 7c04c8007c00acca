// Stand-in for the DevExpress WinForms suite (not served by any registry): a calendar appointment.
// One kept by a storage is a view of its row of the storage's table: reading a property reads the
// mapped column, setting it writes there. An occurrence of a series is made when asked for: it
// has its own start and takes the rest from its series.
using System;
using System.Data;

namespace DevExpress.XtraScheduler
{
    /// <summary>A span of time: from Start up to, not including, End.</summary>
    public class TimeInterval
    {
        public TimeInterval(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        public DateTime Start { get; }

        public DateTime End { get; }

        internal bool Contains(DateTime time) => time >= Start && time < End;
    }

    /// <summary>The appointment's values of the storage's own (custom) fields, by the fields' names.</summary>
    public class CustomFieldCollection
    {
        private readonly Appointment _owner;

        internal CustomFieldCollection(Appointment owner)
        {
            _owner = owner;
        }

        public object this[string name]
        {
            get => _owner.Get(_owner.Storage.CustomFieldMappings.Member(name));
            set => _owner.Set(_owner.Storage.CustomFieldMappings.Member(name), value);
        }
    }

    public class Appointment
    {
        private readonly Appointment _pattern;
        private readonly DateTime _occurrenceStart;
        private readonly int _occurrenceIndex;
        private RecurrenceInfo _recurrenceInfo;
        private int _exceptionIndex = -1;

        /// <summary>An appointment kept in a row of the storage's table (the row may not be added yet).</summary>
        internal Appointment(AppointmentStorage storage, DataRow row)
        {
            Storage = storage;
            Row = row;
            _recurrenceInfo = RecurrenceInfo.FromXml(Get(storage.Mappings.RecurrenceInfo) as string, out _exceptionIndex);
            if (_recurrenceInfo != null)
                _recurrenceInfo.Changed = WriteRecurrenceInfo;
        }

        /// <summary>The occurrence of a series at that index.</summary>
        internal Appointment(Appointment pattern, int index, DateTime start)
        {
            Storage = pattern.Storage;
            _pattern = pattern;
            _occurrenceIndex = index;
            _occurrenceStart = start;
        }

        internal AppointmentStorage Storage { get; }

        internal DataRow Row { get; }

        public AppointmentType Type =>
            _pattern != null ? AppointmentType.Occurrence : (AppointmentType)Convert.ToInt32(Get(Storage.Mappings.Type) ?? 0);

        public DateTime Start
        {
            get => _pattern != null ? _occurrenceStart : (DateTime)(Get(Storage.Mappings.Start) ?? DateTime.MinValue);
            set => Set(Storage.Mappings.Start, value);
        }

        /// <summary>The end; an appointment without one ends where it starts.</summary>
        public DateTime End
        {
            get => _pattern != null ? _occurrenceStart + _pattern.Duration : (DateTime)(Get(Storage.Mappings.End) ?? Start);
            set => Set(Storage.Mappings.End, value);
        }

        public TimeSpan Duration => End - Start;

        public string Subject
        {
            get => _pattern != null ? _pattern.Subject : Get(Storage.Mappings.Subject) as string ?? string.Empty;
            set => Set(Storage.Mappings.Subject, value);
        }

        public string Description
        {
            get => _pattern != null ? _pattern.Description : Get(Storage.Mappings.Description) as string ?? string.Empty;
            set => Set(Storage.Mappings.Description, value);
        }

        public CustomFieldCollection CustomFields => new CustomFieldCollection(_pattern ?? this);

        public bool IsRecurring => Type != AppointmentType.Normal;

        /// <summary>How the series repeats: the series' own rule, shared by its occurrences; null for a single appointment.</summary>
        public RecurrenceInfo RecurrenceInfo =>
            Type == AppointmentType.Pattern ? _recurrenceInfo : IsRecurring ? RecurrencePattern?.RecurrenceInfo : null;

        /// <summary>The series of an occurrence (changed or not); null for others.</summary>
        public Appointment RecurrencePattern
        {
            get
            {
                if (_pattern != null)
                    return _pattern;
                if (Type != AppointmentType.ChangedOccurrence && Type != AppointmentType.DeletedOccurrence)
                    return null;
                foreach (var appointment in Storage.Items)
                    if (appointment.Type == AppointmentType.Pattern && appointment._recurrenceInfo.Id == _recurrenceInfo?.Id)
                        return appointment;
                return null;
            }
        }

        /// <summary>The place of an occurrence in its series, from 0; -1 for others.</summary>
        public int RecurrenceIndex => _pattern != null ? _occurrenceIndex : _exceptionIndex;

        /// <summary>
        /// Makes the occurrence at that index of this series a changed or deleted one, kept in a row of
        /// its own that is added to the storage. A changed occurrence starts as the occurrence was.
        /// </summary>
        public Appointment CreateException(AppointmentType type, int recurrenceIndex)
        {
            if (Type != AppointmentType.Pattern)
                throw new InvalidOperationException("Only a series has occurrences.");
            if (type != AppointmentType.ChangedOccurrence && type != AppointmentType.DeletedOccurrence)
                throw new ArgumentException("An exception is a changed or deleted occurrence.", nameof(type));
            var start = Start;
            var index = 0;
            foreach (var occurrenceStart in _recurrenceInfo.Starts(Start))
            {
                if (index++ == recurrenceIndex)
                {
                    start = occurrenceStart;
                    break;
                }
            }
            var exception = Storage.CreateAppointment(type);
            exception.Set(Storage.Mappings.RecurrenceInfo, RecurrenceInfo.ExceptionXml(_recurrenceInfo.Id, recurrenceIndex));
            exception._recurrenceInfo = new RecurrenceInfo { Id = _recurrenceInfo.Id };
            exception._exceptionIndex = recurrenceIndex;
            exception.Subject = Subject;
            exception.Description = Description;
            exception.Start = start;
            exception.End = start + Duration;
            Storage.Add(exception);
            return exception;
        }

        /// <summary>Gives a new series its rule (kept in its row).</summary>
        internal void InitRecurrence()
        {
            _recurrenceInfo = new RecurrenceInfo { Changed = WriteRecurrenceInfo };
            WriteRecurrenceInfo();
        }

        private void WriteRecurrenceInfo()
        {
            Set(Storage.Mappings.RecurrenceInfo, _recurrenceInfo.ToXml());
        }

        internal object Get(string member)
        {
            if (Row == null || string.IsNullOrEmpty(member) || !Row.Table.Columns.Contains(member))
                return null;
            var value = Row[member];
            return value == DBNull.Value ? null : value;
        }

        internal void Set(string member, object value)
        {
            if (Row == null)
                throw new InvalidOperationException("An occurrence is changed through its series' CreateException.");
            if (!string.IsNullOrEmpty(member) && Row.Table.Columns.Contains(member))
                Row[member] = value ?? DBNull.Value;
        }
    }
}
