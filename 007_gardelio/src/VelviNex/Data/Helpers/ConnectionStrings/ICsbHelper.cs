using System.Collections.Generic;

namespace VelviNex.Data.Helpers.ConnectionStrings
{
    /// <summary>Checks the settings of one connection string builder before they are used.</summary>
    public interface ICsbHelper
    {
        CsbValidationResult Validate();

        /// <summary>The text to show for a result: its text in messages, with what the check found.</summary>
        string GetValidationMessage(CsbValidationResult result, Dictionary<CsbValidationResult, string> messages);
    }
}
