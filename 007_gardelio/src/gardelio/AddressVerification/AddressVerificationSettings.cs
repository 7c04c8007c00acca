using System;
using System.Collections.Generic;
using System.Linq;
using VelviNex.Project.Descriptors;

namespace gardelio.AddressVerification
{
    /// <summary>
    /// The address-verification settings of a project and of its sources: which parts of a
    /// verified address become columns of the transformed tables, and in which order. The settings
    /// remember the output columns last applied (ForceOnOutputSettingsChanged); SettingsChanged
    /// tells whether they have been edited since.
    /// </summary>
    public class AddressVerificationSettings
    {
        private const string ColumnNamePrefix = "CASS_";

        private List<KeyValuePair<bool, int>> _applied;

        public AddressVerificationSettings()
        {
            OutputColumnSettings = Enum.GetValues(typeof(CassOutputParts)).Cast<CassOutputParts>()
                .Select((part, i) => new AddressVerificationOutputColumnSetting(this, part, true, i))
                .ToList();
            _applied = Snapshot();
        }

        /// <summary>One setting a part of the verified address, in the order of CassOutputParts.</summary>
        public List<AddressVerificationOutputColumnSetting> OutputColumnSettings { get; private set; }

        /// <summary>The parts to add as columns, in their order.</summary>
        public IEnumerable<AddressVerificationOutputColumnSetting> IncludedOutputColumns
        {
            get { return OutputColumnSettings.Where(s => s.Include).OrderBy(s => s.Order); }
        }

        /// <summary>Raised when an output column setting changes.</summary>
        public event EventHandler SomethingChanged;

        /// <summary>Raised when the output columns are applied, so the transformed tables are built again.</summary>
        public event EventHandler OutputSettingsChanged;

        /// <summary>Raised before an output column setting changes; a listener may refuse the change.</summary>
        public event EventHandler<SettingsChangingEventArgs> OutputSettingsChanging;

        /// <summary>The name of the column of a part of the verified address in the transformed tables.</summary>
        public static string GetColumnName(CassOutputParts part)
        {
            return ColumnNamePrefix + part;
        }

        /// <summary>Whether the output columns differ from those last applied.</summary>
        public bool SettingsChanged()
        {
            return !Snapshot().SequenceEqual(_applied);
        }

        /// <summary>Applies the output columns as they are now: remembers them and raises OutputSettingsChanged.</summary>
        public void ForceOnOutputSettingsChanged()
        {
            _applied = Snapshot();
            OutputSettingsChanged?.Invoke(this, EventArgs.Empty);
        }

        public void OnOutputSettingsChanging(SettingsChangingEventArgs e)
        {
            OutputSettingsChanging?.Invoke(this, e);
        }

        public void DoOnOutputSettingsChanging(SettingsChangingEventArgs e)
        {
            OnOutputSettingsChanging(e);
        }

        public void OnSomethingChanged()
        {
            SomethingChanged?.Invoke(this, EventArgs.Empty);
        }

        public void DoOnSomethingChanged()
        {
            OnSomethingChanged();
        }

        /// <summary>The settings as the project file keeps them.</summary>
        public AddressVerificationSpec ToSpec()
        {
            return new AddressVerificationSpec
            {
                OutputColumns = OutputColumnSettings
                    .Select(s => new CassOutputColumnSpec { Part = s.CassOutputPart, Include = s.Include, Order = s.Order })
                    .ToList()
            };
        }

        /// <summary>
        /// Takes the output columns a project file keeps (a part it does not name keeps its setting;
        /// null changes nothing) as the ones applied.
        /// </summary>
        public void Load(AddressVerificationSpec spec)
        {
            if (spec == null)
                return;
            foreach (var column in spec.OutputColumns)
            {
                var setting = OutputColumnSettings.FirstOrDefault(s => s.CassOutputPart == column.Part);
                if (setting != null)
                {
                    setting.Include = column.Include;
                    setting.Order = column.Order;
                }
            }
            _applied = Snapshot();
        }

        private List<KeyValuePair<bool, int>> Snapshot()
        {
            return OutputColumnSettings.Select(s => new KeyValuePair<bool, int>(s.Include, s.Order)).ToList();
        }
    }
}
