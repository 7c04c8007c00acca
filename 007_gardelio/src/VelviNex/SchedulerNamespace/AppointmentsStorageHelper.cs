using System.Data;
using DevExpress.XtraScheduler;
using VelviNex.SchedulerNamespace.Enums;

namespace VelviNex.SchedulerNamespace
{
    /// <summary>
    /// A table of calendar appointments in the columns AppointmentFields names (a task's own
    /// appointments, or the calendar table of all tasks) as a scheduler storage over it.
    /// </summary>
    public static class AppointmentsStorageHelper
    {
        /// <summary>
        /// The storage reads and writes the table's rows; where the table has the TaskStatus column,
        /// the storage's appointments have it as their custom field.
        /// </summary>
        public static SchedulerStorage CreateStorage(DataTable appointments)
        {
            var storage = new SchedulerStorage();
            var mappings = storage.Appointments.Mappings;
            mappings.Start = AppointmentFields.Start.ToString();
            mappings.End = AppointmentFields.End.ToString();
            mappings.Subject = AppointmentFields.Subject.ToString();
            mappings.Description = AppointmentFields.Description.ToString();
            mappings.Type = AppointmentFields.Type.ToString();
            mappings.RecurrenceInfo = AppointmentFields.RecurrenceInfo.ToString();
            var taskStatus = AppointmentCustomFields.TaskStatus.ToString();
            if (appointments.Columns.Contains(taskStatus))
                storage.Appointments.CustomFieldMappings.Add(new AppointmentCustomFieldMapping(taskStatus, taskStatus));
            storage.Appointments.DataSource = appointments;
            return storage;
        }
    }
}
