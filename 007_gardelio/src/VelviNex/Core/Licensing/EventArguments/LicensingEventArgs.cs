using System;

namespace VelviNex.Core.Licensing.EventArguments
{
    /// <summary>What the licence does not allow, as the user is told.</summary>
    public class LicensingEventArgs : EventArgs
    {
        public LicensingEventArgs(string issueDescription)
        {
            IssueDescription = issueDescription;
        }

        public string IssueDescription { get; private set; }
    }
}
