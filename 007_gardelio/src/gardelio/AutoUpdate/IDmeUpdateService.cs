using System.ServiceModel;

namespace gardelio.AutoUpdate
{
    /// <summary>The update service: the newest versions of the program and of the address data.</summary>
    [ServiceContract]
    public interface IDmeUpdateService
    {
        /// <summary>The newest version of the program.</summary>
        [OperationContract]
        UpdateRecord GetMostRecentDmeRecord();

        /// <summary>The newest address-verification data and the files it is downloaded as.</summary>
        [OperationContract]
        UpdateRecord GetMostRecentCassRecord();

        /// <summary>Where the newest installer of the program is downloaded from.</summary>
        [OperationContract]
        string GetDmeUpdateLink();
    }
}
