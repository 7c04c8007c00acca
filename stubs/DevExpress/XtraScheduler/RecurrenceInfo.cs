// Stand-in for the DevExpress WinForms suite (not served by any registry): how a series of
// appointments repeats (every N days; every N weeks on some days of the week; on a day of every N
// months), kept in the series' RecurrenceInfo field as one XML element, and the starts it gives.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace DevExpress.XtraScheduler
{
    public enum RecurrenceType { Daily, Weekly, Monthly }

    [Flags]
    public enum WeekDays
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64
    }

    public class RecurrenceInfo
    {
        private RecurrenceType _type;
        private int _periodicity = 1;
        private WeekDays _weekDays;
        private int _dayNumber = 1;

        /// <summary>Tells the series the rule belongs to that the rule changed, so it writes it back.</summary>
        internal Action Changed;

        /// <summary>The series' own id: its changed and deleted occurrences name it.</summary>
        public Guid Id { get; internal set; } = Guid.NewGuid();

        public RecurrenceType Type
        {
            get => _type;
            set { _type = value; Changed?.Invoke(); }
        }

        /// <summary>Every how many days, weeks or months (1 or more).</summary>
        public int Periodicity
        {
            get => _periodicity;
            set { _periodicity = Math.Max(1, value); Changed?.Invoke(); }
        }

        /// <summary>The days of the week of a weekly series.</summary>
        public WeekDays WeekDays
        {
            get => _weekDays;
            set { _weekDays = value; Changed?.Invoke(); }
        }

        /// <summary>The day of the month of a monthly series; in a shorter month, its last day.</summary>
        public int DayNumber
        {
            get => _dayNumber;
            set { _dayNumber = Math.Min(31, Math.Max(1, value)); Changed?.Invoke(); }
        }

        /// <summary>The day of the week as a WeekDays flag.</summary>
        public static WeekDays ToWeekDays(DayOfWeek day) => (WeekDays)(1 << (int)day);

        internal string ToXml()
        {
            return new XElement("RecurrenceInfo",
                new XAttribute("Id", Id),
                new XAttribute("Type", Type),
                new XAttribute("Periodicity", Periodicity),
                new XAttribute("WeekDays", (int)WeekDays),
                new XAttribute("DayNumber", DayNumber)).ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>The rule kept in a field, or null when the field holds none.</summary>
        internal static RecurrenceInfo FromXml(string xml, out int index)
        {
            index = -1;
            if (string.IsNullOrWhiteSpace(xml))
                return null;
            var element = XElement.Parse(xml);
            var info = new RecurrenceInfo();
            info.Id = Guid.Parse((string)element.Attribute("Id"));
            if (element.Attribute("Type") != null)
                info._type = (RecurrenceType)Enum.Parse(typeof(RecurrenceType), (string)element.Attribute("Type"));
            if (element.Attribute("Periodicity") != null)
                info._periodicity = Math.Max(1, (int)element.Attribute("Periodicity"));
            if (element.Attribute("WeekDays") != null)
                info._weekDays = (WeekDays)(int)element.Attribute("WeekDays");
            if (element.Attribute("DayNumber") != null)
                info._dayNumber = (int)element.Attribute("DayNumber");
            if (element.Attribute("Index") != null)
                index = (int)element.Attribute("Index");
            return info;
        }

        /// <summary>What an occurrence changed or deleted on its own keeps: its series and its index there.</summary>
        internal static string ExceptionXml(Guid id, int index)
        {
            return new XElement("RecurrenceInfo", new XAttribute("Id", id),
                new XAttribute("Index", index.ToString(CultureInfo.InvariantCulture))).ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// The starts of the series, in order, from the first one on (the series' start or later), each
        /// at the series' time of day. A weekly series with no day given repeats on the start's day.
        /// </summary>
        internal IEnumerable<DateTime> Starts(DateTime first)
        {
            var time = first.TimeOfDay;
            switch (Type)
            {
                case RecurrenceType.Daily:
                    for (var day = first.Date; ; day = day.AddDays(Periodicity))
                        yield return day + time;
                case RecurrenceType.Weekly:
                    var days = WeekDays == 0 ? ToWeekDays(first.DayOfWeek) : WeekDays;
                    for (var week = first.Date.AddDays(-(int)first.DayOfWeek); ; week = week.AddDays(7 * Periodicity))
                        for (var i = 0; i < 7; i++)
                            if ((days & ToWeekDays((DayOfWeek)i)) != 0 && week.AddDays(i) >= first.Date)
                                yield return week.AddDays(i) + time;
                default:
                    for (var month = new DateTime(first.Year, first.Month, 1); ; month = month.AddMonths(Periodicity))
                    {
                        var day = month.AddDays(Math.Min(DayNumber, DateTime.DaysInMonth(month.Year, month.Month)) - 1);
                        if (day >= first.Date)
                            yield return day + time;
                    }
            }
        }
    }
}
