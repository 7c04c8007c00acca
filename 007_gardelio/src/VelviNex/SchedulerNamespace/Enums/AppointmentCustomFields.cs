/*
 * Holds one custom appointment field name, TaskStatus, as an enum value.
 */
namespace VelviNex.SchedulerNamespace.Enums
{
    public enum AppointmentCustomFields
    {
        TaskStatus
    }
}
