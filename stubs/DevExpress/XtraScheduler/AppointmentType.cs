// Stand-in for the DevExpress WinForms suite (not served by any registry): the kind of calendar
// appointment a scheduler storage holds: a single one, a series (pattern), an occurrence of a
// series, and an occurrence changed or deleted on its own. Stored as its int value.
namespace DevExpress.XtraScheduler
{
    public enum AppointmentType { Normal, Pattern, Occurrence, ChangedOccurrence, DeletedOccurrence }
}
