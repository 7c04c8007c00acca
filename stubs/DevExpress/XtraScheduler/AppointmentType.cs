// Stand-in for the DevExpress WinForms suite (not served by any registry): the kinds of calendar
// appointment a scheduler storage holds.
namespace DevExpress.XtraScheduler
{
    public enum AppointmentType { Normal, Pattern, Occurrence, ChangedOccurrence, DeletedOccurrence }
}
