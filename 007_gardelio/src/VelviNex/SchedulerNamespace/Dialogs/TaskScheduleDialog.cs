using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraScheduler;

namespace VelviNex.SchedulerNamespace.Dialogs
{
    /// <summary>
    /// When a scheduled task runs: once, on a day at a time, or from that day on, at that time,
    /// every N days, every N weeks on the days of the week checked, or on a day of every N months.
    /// Opened for one occurrence of a series, it sets that occurrence's day and time only.
    /// </summary>
    public class TaskScheduleDialog : XtraForm
    {
        private static readonly string[] UnitTexts = { "day(s)", "week(s)", "month(s)" };

        private readonly RadioGroup recurrenceRadioGroup;
        private readonly DateTimePicker startDatePicker;
        private readonly DateTimePicker startTimePicker;
        private readonly LabelControl periodicityLabel;
        private readonly SpinEdit periodicitySpinEdit;
        private readonly LabelControl periodicityUnitLabel;
        private readonly CheckEdit[] weekDayCheckEdits = new CheckEdit[7];
        private readonly LabelControl dayNumberLabel;
        private readonly SpinEdit dayNumberSpinEdit;

        /// <param name="start">The start shown: the series' first run, or the single run.</param>
        /// <param name="recurrence">How the series repeats; null for a single run.</param>
        /// <param name="occurrenceOnly">True to set the day and time of one occurrence only.</param>
        public TaskScheduleDialog(DateTime start, RecurrenceInfo recurrence, bool occurrenceOnly)
        {
            Text = occurrenceOnly ? "Run of the task" : "Schedule of the task";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(460, 250);

            recurrenceRadioGroup = new RadioGroup { Location = new Point(12, 12), Size = new Size(436, 28), Enabled = !occurrenceOnly };
            recurrenceRadioGroup.Properties.Columns = 4;
            recurrenceRadioGroup.Properties.Items.AddRange(new[]
            {
                new RadioGroupItem(null, "Once"),
                new RadioGroupItem(RecurrenceType.Daily, "Daily"),
                new RadioGroupItem(RecurrenceType.Weekly, "Weekly"),
                new RadioGroupItem(RecurrenceType.Monthly, "Monthly")
            });

            startDatePicker = new DateTimePicker { Location = new Point(130, 52), Width = 140, Format = DateTimePickerFormat.Short, Value = start.Date };
            startTimePicker = new DateTimePicker
            {
                Location = new Point(130, 84), Width = 90, Format = DateTimePickerFormat.Custom, CustomFormat = "HH:mm", ShowUpDown = true,
                Value = start
            };
            periodicityLabel = new LabelControl { Text = "Every", Location = new Point(12, 119), AutoSize = true };
            periodicitySpinEdit = new SpinEdit { Location = new Point(130, 116), Width = 60 };
            periodicitySpinEdit.Properties.IsFloatValue = false;
            periodicitySpinEdit.Properties.MinValue = 1;
            periodicitySpinEdit.Properties.MaxValue = 99;
            periodicitySpinEdit.Value = recurrence?.Periodicity ?? 1;
            periodicityUnitLabel = new LabelControl { Location = new Point(196, 119), AutoSize = true };

            var days = recurrence?.WeekDays ?? 0;
            if (days == 0)
                days = RecurrenceInfo.ToWeekDays(start.DayOfWeek);
            var names = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames;
            for (var i = 0; i < 7; i++)
            {
                // Monday first, Sunday last.
                var day = (DayOfWeek)((i + 1) % 7);
                weekDayCheckEdits[i] = new CheckEdit
                {
                    Text = names[(int)day], Tag = day, Location = new Point(130 + i * 46, 148), Width = 46,
                    Checked = (days & RecurrenceInfo.ToWeekDays(day)) != 0
                };
            }
            dayNumberLabel = new LabelControl { Text = "Day of the month", Location = new Point(12, 183), AutoSize = true };
            dayNumberSpinEdit = new SpinEdit { Location = new Point(130, 180), Width = 60 };
            dayNumberSpinEdit.Properties.IsFloatValue = false;
            dayNumberSpinEdit.Properties.MinValue = 1;
            dayNumberSpinEdit.Properties.MaxValue = 31;
            dayNumberSpinEdit.Value = recurrence?.DayNumber ?? start.Day;

            var okButton = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(292, 214), Width = 75 };
            var cancelButton = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(373, 214), Width = 75 };
            AcceptButton = okButton;
            CancelButton = cancelButton;

            Controls.Add(recurrenceRadioGroup);
            Controls.Add(new LabelControl { Text = "Day", Location = new Point(12, 55), AutoSize = true });
            Controls.Add(startDatePicker);
            Controls.Add(new LabelControl { Text = "Time", Location = new Point(12, 87), AutoSize = true });
            Controls.Add(startTimePicker);
            Controls.Add(periodicityLabel);
            Controls.Add(periodicitySpinEdit);
            Controls.Add(periodicityUnitLabel);
            Controls.AddRange(weekDayCheckEdits);
            Controls.Add(dayNumberLabel);
            Controls.Add(dayNumberSpinEdit);
            Controls.Add(okButton);
            Controls.Add(cancelButton);

            recurrenceRadioGroup.SelectedIndexChanged += (sender, e) => UpdateControls();
            recurrenceRadioGroup.SelectedIndex = recurrence == null ? 0 : (int)recurrence.Type + 1;
            UpdateControls();
        }

        /// <summary>The day and time of the (first) run, to the minute.</summary>
        public DateTime Start
        {
            get
            {
                var day = startDatePicker.Value.Date;
                var time = startTimePicker.Value;
                return new DateTime(day.Year, day.Month, day.Day, time.Hour, time.Minute, 0);
            }
        }

        /// <summary>False for a single run.</summary>
        public bool Recurring => recurrenceRadioGroup.SelectedIndex > 0;

        public RecurrenceType RecurrenceType => (RecurrenceType)(recurrenceRadioGroup.SelectedIndex - 1);

        public int Periodicity => (int)periodicitySpinEdit.Value;

        /// <summary>The days of the week checked (for a weekly series).</summary>
        public WeekDays WeekDays
        {
            get
            {
                WeekDays days = 0;
                foreach (var checkEdit in weekDayCheckEdits)
                    if (checkEdit.Checked)
                        days |= RecurrenceInfo.ToWeekDays((DayOfWeek)checkEdit.Tag);
                return days;
            }
        }

        public int DayNumber => (int)dayNumberSpinEdit.Value;

        /// <summary>Shows the settings of the kind of run picked: the period of a series, the days of a weekly or monthly one.</summary>
        private void UpdateControls()
        {
            periodicityLabel.Visible = periodicitySpinEdit.Visible = periodicityUnitLabel.Visible = Recurring;
            if (Recurring)
                periodicityUnitLabel.Text = UnitTexts[(int)RecurrenceType];
            foreach (var checkEdit in weekDayCheckEdits)
                checkEdit.Visible = Recurring && RecurrenceType == RecurrenceType.Weekly;
            dayNumberLabel.Visible = dayNumberSpinEdit.Visible = Recurring && RecurrenceType == RecurrenceType.Monthly;
        }
    }
}
