using System.Collections.Generic;
using System.Linq;
using gardelio.Connectors;
using gardelio.Data;

namespace gardelio.ConnectorsGUI.Salesforce.Helpers
{
    /// <summary>
    /// The saved Salesforce profiles: kept in the Salesforce connection history of the user's
    /// settings, a profile a connection named after it.
    /// </summary>
    public class SfProfileManager
    {
        private readonly ConnectionHistory _history = ConnectionHistory.Create(SourceDb.SALESFORCE);

        public SfProfileManager()
        {
            _history.Init();
        }

        /// <summary>The saved profiles, in the order they were saved.</summary>
        public List<SfUserProfileInfo> GetProfiles()
        {
            return _history.GetConnectionDescriptionList().Select(d =>
            {
                var profile = SfUserProfileInfo.FromConnectionString(d.ConnectionString);
                profile.ProfileName = d.ConnectionName;
                return profile;
            }).ToList();
        }

        /// <summary>Saves the profile under its name, in place of a profile saved under that name before.</summary>
        public void SaveProfile(SfUserProfileInfo profile)
        {
            foreach (var same in _history.GetConnectionDescriptionList().Where(d => d.ConnectionName == profile.ProfileName))
                _history.Remove(same);
            var description = _history.CreateNewConnectionDescription();
            description.ConnectionName = profile.ProfileName;
            description.ConnectionString = profile.ToConnectionString();
            _history.Add(description);
            _history.Save();
        }

        /// <summary>Whether a setting can be saved: none may be empty, and a profile name must not be in use.</summary>
        public bool Validate(SfCredentialType credentialType, string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return false;
            return credentialType != SfCredentialType.ProfileName
                   || _history.GetConnectionDescriptionList().All(d => d.ConnectionName != value);
        }
    }
}
