/*
 * Base for settings classes that keep their values as strings in a dictionary keyed by property
 * name. SaveValue writes the text form under a lock on the instance and can raise PropertyChanged;
 * Reload empties the dictionary under the same lock. The typed loaders ask LoadValue for raw text,
 * passing the derived class's SettingsTypeName, and use a caller-supplied default when the text
 * cannot be parsed. ObjectCache pairs a value with the time it was last set and reports it expired
 * after one minute.
 */
namespace PatternBuilder.Core.Settings
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;

    public abstract class BaseSettings : INotifyPropertyChanged
    {
        protected Dictionary<string, string> settings;

        public event PropertyChangedEventHandler PropertyChanged;

        protected BaseSettings()
        {
            this.settings = new Dictionary<string, string>();
        }

        /// <summary>
        /// Does nothing here; it is virtual so derived classes can supply their own saving.
        /// </summary>
        public virtual void Save() 
        {
        }

        public void Reload() 
        {
            lock (this)
            {
                this.settings.Clear();
            }
        }

        /// <summary>
        /// Stores value.ToString(), keeps null as null, and overwrites any earlier entry for the
        /// same name. When riseEvent is true, PropertyChanged is raised while the lock is still
        /// held.
        /// </summary>
        protected void SaveValue(string propertyName, object value, bool riseEvent = false)
        {
            lock (this)
            {
                settings[propertyName] = value == null ? null : value.ToString();
                if (riseEvent)
                {
                    var handler = PropertyChanged;
                    if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }
        
        protected string LoadValue(string propertyName, string groupName)
        {
            string value=string.Empty;
            return value;
        }

        /// <summary>
        /// Falls back to the default whenever bool.TryParse rejects the text; for example, "yes"
        /// gives the default.
        /// </summary>
        protected bool LoadBoolValue(string propertyName, bool defaultValue = false)
        {
            bool value;
            if (!bool.TryParse(LoadValue(propertyName, SettingsTypeName), out value))
                value = defaultValue;
            return value;
        }

        protected int LoadIntValue(string propertyName, int defaultValue = 0)
        {
            int value;
            if (!int.TryParse(LoadValue(propertyName, SettingsTypeName), out value))
                value = defaultValue;
            return value;
        }

        /// <summary>
        /// Null and empty text both fall back to the default, which is a single space unless the
        /// caller passes another value.
        /// </summary>
        protected string LoadStringValue(string propertyName, string defaultValue = " ")
        {
            string value = LoadValue(propertyName, SettingsTypeName);
            if (string.IsNullOrEmpty(value))
                value = defaultValue;
            return value;
        }

        /// <summary>
        /// char.TryParse accepts only text of exactly one character, so "ab" gives the default.
        /// </summary>
        protected char LoadCharValue(string propertyName, char defaultValue = '\0')
        {
            char value;
            if (!char.TryParse(LoadValue(propertyName, SettingsTypeName), out value))
                value = defaultValue;
            return value;
        }

        protected abstract string SettingsTypeName { get; }

        protected class ObjectCache
        {
            private object value;
            private DateTime loadDate;

            public ObjectCache(object value)
            {
                this.Value = value;
                this.LoadDate = DateTime.Now;
            }

            public DateTime LoadDate
            {
                get { return this.loadDate; }
                set { this.loadDate = value; }
            }

            public object Value
            {
                get { return this.value; }
                set 
                {
                    this.value = value;
                    this.LoadDate = DateTime.Now;
                }
            }

            /// <summary>
            /// Expired only when more than one minute has passed since LoadDate: at exactly 60
            /// seconds the value is still fresh, at 61 seconds it is expired. Setting Value resets
            /// the clock.
            /// </summary>
            public bool IsExpired
            {
                get
                {
                    TimeSpan ts = new TimeSpan(0, 1, 0);
                    if (DateTime.Now - this.LoadDate > ts)
                    {
                        return true;
                    }
                    return false;
                }
            }
        }
    }
}
