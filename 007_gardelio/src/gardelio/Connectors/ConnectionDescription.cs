using System;

namespace gardelio.Connectors
{
    /// <summary>A connection the user saved: its name, its connection string and when it was saved.</summary>
    public class ConnectionDescription
    {
        public string ConnectionName { get; set; }

        public string ConnectionString { get; set; }

        public DateTime DateAdded { get; set; }
    }
}
