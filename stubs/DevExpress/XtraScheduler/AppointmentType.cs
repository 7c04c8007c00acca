// Stand-in for the DevExpress WinForms suite (not served by any registry): the kind of calendar
// appointment a scheduler storage holds (only plain ones are written).
namespace DevExpress.XtraScheduler
{
    public enum AppointmentType { Normal }
}
