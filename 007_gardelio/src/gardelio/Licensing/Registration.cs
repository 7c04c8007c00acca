using System;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using gardelio.App;
using Microsoft.Win32;

[assembly: InternalsVisibleTo("gardelio.Tests")]

namespace gardelio.Licensing
{
    /// <summary>
    /// The licence state of the program. There is no licence server and no key can be made or
    /// accepted, so the program is always an unregistered trial: the trial starts on first use and
    /// lasts <see cref="TrialPeriod"/> days, then expires.
    /// <para>
    /// The trial is kept per user in two places, with the same two values:
    /// the registration file <c>registration.dat</c> in <see cref="Paths.Root"/>, one
    /// <c>Name=Value</c> pair a line, and the string values of the registry key
    /// <c>HKCU\Software\GardeLio\VelviNexEnterprise</c>. The names are <c>TrialStart</c> (when the
    /// trial started) and <c>LastSeen</c> (the latest time a check saw); each value is a UTC time
    /// in the round-trip format, for example <c>2024-05-01T09:30:00.0000000Z</c>.
    /// </para>
    /// <para>
    /// The earliest start and the latest last-seen time of the two places count, and each check
    /// writes them back to both; so a missing or damaged registration file is rebuilt from the
    /// registry and does not restart the trial. A place that exists but holds no readable start,
    /// with no start readable anywhere else, counts as a trial already used up.
    /// </para>
    /// </summary>
    public class Registration
    {
        /// <summary>The number of days the trial lasts.</summary>
        private const int TrialDays = 30;

        /// <summary>
        /// How far the clock may lie before the last-seen time without counting as set back, so
        /// that small clock corrections do not stop the program.
        /// </summary>
        private static readonly TimeSpan ClockTolerance = TimeSpan.FromMinutes(10);

        private const string RegistrationFileName = "registration.dat";

        private const string RegistryKeyPath = @"Software\GardeLio\VelviNexEnterprise";

        private const string StartName = "TrialStart";

        private const string LastSeenName = "LastSeen";

        private const string DateFormat = "o";

        private static readonly Lazy<Registration> s_globalRegistrationInstance = new Lazy<Registration>(
            () => new Registration(Path.Combine(Paths.Root, RegistrationFileName), RegistryKeyPath));

        private readonly string _registrationFilePath;

        private readonly string _registryKeyPath;

        private readonly object _sync = new object();

        private DateTime _start;

        private DateTime _lastSeen;

        /// <summary>
        /// Reads the trial from the given registration file and HKCU registry key, starting it when
        /// neither holds one, and records the current time as last seen.
        /// </summary>
        internal Registration(string registrationFilePath, string registryKeyPath)
        {
            _registrationFilePath = registrationFilePath;
            _registryKeyPath = registryKeyPath;
            Load();
        }

        /// <summary>
        /// The current user's licence state, read (and the trial started) on first use.
        /// </summary>
        public static Registration GlobalRegistrationInstance => s_globalRegistrationInstance.Value;

        /// <summary>Whether a registration key is installed. No key can be made or accepted: always false.</summary>
        public static bool KeyExists => false;

        /// <summary>Whether the program is registered. Only a key registers it, so always false.</summary>
        public static bool Registered => KeyExists;

        /// <summary>Whether the installed key is an unlimited demo. There is no key: always false.</summary>
        public static bool UnlimitedDemo => false;

        /// <summary>Whether the installed key extends the demo. There is no key: always false.</summary>
        public static bool DemoExtension => false;

        /// <summary>
        /// Whether this is the address-verification edition. That edition is a registered one, so
        /// an unregistered trial never is.
        /// </summary>
        public static bool IsAddressVerification => Registered;

        /// <summary>
        /// Whether address verification can be used now: the edition has it and its module is
        /// neither blocked, nor expired, nor missing its data folders.
        /// </summary>
        public static bool UseAdressVerification =>
            IsAddressVerification && !IsAvBlocked && !IsAvExpired && !IsAvFoldersNotFound;

        /// <summary>
        /// Whether the address-verification module failed to start. The module is only started in
        /// that edition, so outside it this is false.
        /// </summary>
        public static bool IsAvBlocked => false;

        /// <summary>Whether the address-verification data has expired; set by the main window's check.</summary>
        public static bool IsAvExpired { get; set; }

        /// <summary>Whether the address-verification data folders are missing; set by the settings checks.</summary>
        public static bool IsAvFoldersNotFound { get; set; }

        /// <summary>The product name with its major and minor version, for titles and reports.</summary>
        public static string ProductNameAndVersion
        {
            get
            {
                Version version = ProductVersion;
                return "VelviNex Enterprise " + version.Major + "." + version.Minor;
            }
        }

        /// <summary>The full four-part version of the program, compared with the update service's.</summary>
        public static string ProductFullVersion => ProductVersion.ToString();

        /// <summary>The address error reports are sent to.</summary>
        public static string EmailSupport => "support@vendor.example";

        /// <summary>The web page with the privacy policy.</summary>
        public static string PrivacyPolicyLink => "https://www.vendor.example/privacy-policy";

        private static Version ProductVersion => typeof(Registration).Assembly.GetName().Version;

        /// <summary>The web page where a licence can be bought.</summary>
        public string BuyLink => "https://www.vendor.example/buy";

        /// <summary>Whether this is the server edition. Editions come with a key; the trial is the desktop edition.</summary>
        public bool IsServer => false;

        /// <summary>Whether a key was ever accepted on this machine. None can be: always false.</summary>
        public bool WasEverRegistered => false;

        /// <summary>Whether the registration file exists in the application folder.</summary>
        public bool IsRegisrationFileExists => File.Exists(_registrationFilePath);

        /// <summary>The number of days the trial lasts.</summary>
        public int TrialPeriod => TrialDays;

        /// <summary>
        /// Whole days since the trial started, from 0 up to <see cref="TrialPeriod"/>. Counted to
        /// the later of now and the last-seen time, so setting the clock back does not win days.
        /// </summary>
        public int Elapsed
        {
            get
            {
                int days = (EffectiveNow - _start).Days;
                return Math.Max(0, Math.Min(TrialDays, days));
            }
        }

        /// <summary>Whole days left of the trial: <see cref="TrialPeriod"/> less <see cref="Elapsed"/>; 0 once expired.</summary>
        public int Remains => TrialDays - Elapsed;

        /// <summary>Whether the trial period has passed (counted as <see cref="Elapsed"/> is).</summary>
        public bool Expired => EffectiveNow >= _start.AddDays(TrialDays);

        /// <summary>
        /// Whether the clock is earlier than the latest time the program saw (the clock was set
        /// back), allowing for small corrections.
        /// </summary>
        public bool WrongTime => DateTime.UtcNow + ClockTolerance < _lastSeen;

        private DateTime EffectiveNow
        {
            get
            {
                DateTime now = DateTime.UtcNow;
                return now > _lastSeen ? now : _lastSeen;
            }
        }

        /// <summary>
        /// Reads the trial again, records now as last seen, and tells whether the program may run.
        /// </summary>
        /// <param name="demoEnds">The local time the trial ends (or ended).</param>
        public bool Check(out DateTime demoEnds)
        {
            string message;
            return Check(out demoEnds, out message);
        }

        /// <summary>
        /// Reads the trial again, records now as last seen, and tells whether the program may run:
        /// false when the clock was set back or the trial has expired.
        /// </summary>
        /// <param name="demoEnds">The local time the trial ends (or ended).</param>
        /// <param name="message">Why the check failed, for the caller to show; empty when it passes.</param>
        public bool Check(out DateTime demoEnds, out string message)
        {
            Load();
            demoEnds = _start.AddDays(TrialDays).ToLocalTime();
            if (WrongTime)
            {
                message = "The system clock is set earlier than when the program last ran. " +
                          "Set the correct date and time and start the program again.";
                return false;
            }
            if (Expired)
            {
                message = "The " + TrialDays + "-day evaluation period ended on " +
                          demoEnds.ToString("d", CultureInfo.CurrentCulture) + ".";
                return false;
            }
            message = string.Empty;
            return true;
        }

        /// <summary>
        /// Checks a registration key typed by the user. No key can be validated offline and there
        /// is no licence server, so every key is refused and nothing is recorded.
        /// </summary>
        /// <param name="key">The key as typed.</param>
        /// <param name="message">Why the key was refused, for the caller to show.</param>
        /// <returns>Always false.</returns>
        public static bool CheckKey(string key, out string message)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                message = "Type a registration key.";
            }
            else
            {
                message = "The registration key is not valid. The program stays an unregistered trial.";
            }
            return false;
        }

        /// <summary>
        /// Reads both places, takes the earliest start and the latest last-seen time, starts the
        /// trial when neither place has one, and writes the result (with now as last seen) back to
        /// both. When a start can be recorded in neither place, the trial counts as used up.
        /// </summary>
        private void Load()
        {
            lock (_sync)
            {
                DateTime now = DateTime.UtcNow;
                DateTime? fileStart, fileLastSeen, registryStart, registryLastSeen;
                bool fileDamaged = !ReadFile(out fileStart, out fileLastSeen);
                bool registryDamaged = !ReadRegistry(out registryStart, out registryLastSeen);

                DateTime? start = Earliest(fileStart, registryStart);
                bool firstUse = start == null;
                if (firstUse)
                {
                    // Something was recorded but no start can be read: the trial is not begun
                    // again, it counts as used up.
                    start = fileDamaged || registryDamaged ? now.AddDays(-TrialDays) : now;
                }
                _start = start.Value;

                DateTime lastSeen = Latest(Latest(fileLastSeen, registryLastSeen), _start).Value;
                _lastSeen = lastSeen > now ? lastSeen : now;

                bool recorded = WriteFile() | WriteRegistry();
                if (firstUse && !recorded)
                {
                    _start = now.AddDays(-TrialDays);
                }
            }
        }

        /// <summary>
        /// Reads the registration file. Returns false when it exists but has no readable start;
        /// a missing file gives no values and true.
        /// </summary>
        private bool ReadFile(out DateTime? start, out DateTime? lastSeen)
        {
            start = lastSeen = null;
            if (!File.Exists(_registrationFilePath))
            {
                return true;
            }
            try
            {
                foreach (string line in File.ReadAllLines(_registrationFilePath))
                {
                    int separator = line.IndexOf('=');
                    if (separator < 0)
                    {
                        continue;
                    }
                    string name = line.Substring(0, separator).Trim();
                    string value = line.Substring(separator + 1).Trim();
                    if (name == StartName)
                    {
                        start = ParseDate(value);
                    }
                    else if (name == LastSeenName)
                    {
                        lastSeen = ParseDate(value);
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return false;
            }
            return start != null;
        }

        /// <summary>
        /// Reads the registry key. Returns false when it holds a start value that cannot be read;
        /// a missing key or value gives no start and true.
        /// </summary>
        private bool ReadRegistry(out DateTime? start, out DateTime? lastSeen)
        {
            start = lastSeen = null;
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(_registryKeyPath))
                {
                    if (key == null)
                    {
                        return true;
                    }
                    object startValue = key.GetValue(StartName);
                    lastSeen = ParseDate(key.GetValue(LastSeenName) as string);
                    if (startValue == null)
                    {
                        return true;
                    }
                    start = ParseDate(startValue as string);
                    return start != null;
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is System.Security.SecurityException)
            {
                return false;
            }
        }

        /// <summary>Writes the start and last-seen time to the registration file; false when it cannot.</summary>
        private bool WriteFile()
        {
            try
            {
                string folder = Path.GetDirectoryName(_registrationFilePath);
                if (!string.IsNullOrEmpty(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                File.WriteAllLines(_registrationFilePath, new[]
                {
                    StartName + "=" + FormatDate(_start),
                    LastSeenName + "=" + FormatDate(_lastSeen)
                });
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>Writes the start and last-seen time to the registry key; false when it cannot.</summary>
        private bool WriteRegistry()
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(_registryKeyPath))
                {
                    if (key == null)
                    {
                        return false;
                    }
                    key.SetValue(StartName, FormatDate(_start), RegistryValueKind.String);
                    key.SetValue(LastSeenName, FormatDate(_lastSeen), RegistryValueKind.String);
                    return true;
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is System.Security.SecurityException)
            {
                return false;
            }
        }

        private static string FormatDate(DateTime utc)
        {
            return utc.ToString(DateFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>Reads a round-trip time as UTC; null when the text is missing or not such a time.</summary>
        private static DateTime? ParseDate(string text)
        {
            DateTime value;
            if (text != null && DateTime.TryParseExact(text.Trim(), DateFormat, CultureInfo.InvariantCulture,
                    DateTimeStyles.RoundtripKind, out value))
            {
                return value.Kind == DateTimeKind.Unspecified
                    ? DateTime.SpecifyKind(value, DateTimeKind.Utc)
                    : value.ToUniversalTime();
            }
            return null;
        }

        private static DateTime? Earliest(DateTime? a, DateTime? b) => a == null ? b : b == null || a < b ? a : b;

        private static DateTime? Latest(DateTime? a, DateTime? b) => a == null ? b : b == null || a > b ? a : b;
    }
}
