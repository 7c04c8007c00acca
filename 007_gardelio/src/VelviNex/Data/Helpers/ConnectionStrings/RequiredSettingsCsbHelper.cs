using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace VelviNex.Data.Helpers.ConnectionStrings
{
    /// <summary>
    /// Checks that a builder has a value for each setting a connection needs. A requirement may
    /// name alternatives ("Driver" or "Dsn"), one of which is enough; a false flag counts as no value.
    /// </summary>
    public class RequiredSettingsCsbHelper : ICsbHelper
    {
        private readonly DbConnectionStringBuilder _builder;
        private readonly string[][] _requirements;

        public RequiredSettingsCsbHelper(DbConnectionStringBuilder builder, params string[][] requirements)
        {
            _builder = builder;
            _requirements = requirements;
        }

        /// <summary>The requirements the last Validate found unmet, alternatives joined with "or".</summary>
        public List<string> MissingSettings { get; } = new List<string>();

        public CsbValidationResult Validate()
        {
            MissingSettings.Clear();
            MissingSettings.AddRange(_requirements.Where(alternatives => !alternatives.Any(HasValue)).Select(alternatives => string.Join(" or ", alternatives)));
            return MissingSettings.Count == 0 ? CsbValidationResult.Success : CsbValidationResult.InvalidParameterDefined;
        }

        /// <summary>The result's text from messages (its name when messages has none), followed by the settings that are missing.</summary>
        public string GetValidationMessage(CsbValidationResult result, Dictionary<CsbValidationResult, string> messages)
        {
            var text = messages != null && messages.TryGetValue(result, out var message) ? message : result.ToString();
            return result == CsbValidationResult.InvalidParameterDefined && MissingSettings.Count > 0
                ? text + Environment.NewLine + string.Join(", ", MissingSettings)
                : text;
        }

        private bool HasValue(string key)
        {
            return _builder.TryGetValue(key, out var value) && value != null && !(value is bool flag && !flag)
                   && !string.IsNullOrWhiteSpace(Convert.ToString(value));
        }
    }
}
