/*
 * Enumerates twelve appointment field names alphabetically, so their numeric values follow that
 * order.
 */
using System;

namespace VelviNex.SchedulerNamespace.Enums
{
    public enum AppointmentFields
    {
        AllDay,
        Description,
        End,
        Label, 
        Location,
        RecurrenceInfo,
        ReminderInfo,
        ResourceId,
        Start,
        Status, 
        Subject,
        Type
    }
}
