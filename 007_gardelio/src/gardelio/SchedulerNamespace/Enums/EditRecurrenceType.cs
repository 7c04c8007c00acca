/*
 * Chooses whether an edit covers one or all appointments; EditOneAppointment is the default.
 */
namespace gardelio.SchedulerNamespace.Enums
{
    public enum EditRecurrenceType
    {
        EditOneAppointment,
        EditAllAppointments,
        Undefined
    }
}
