// Stub of Microsoft.Xrm.Client.CrmConnection (no registry here serves that assembly): keeps the
// Url of a "Key=Value; Key=Value" connection string, which the stand-in OrganizationService reads.
using System;

namespace Microsoft.Xrm.Client
{
    public class CrmConnection
    {
        public TimeSpan Timeout { get; set; }

        internal string Url { get; private set; }

        public static CrmConnection Parse(string connectionString)
        {
            var connection = new CrmConnection();
            foreach (var part in connectionString.Split(';'))
            {
                var index = part.IndexOf('=');
                if (index > 0 && part.Substring(0, index).Trim() == "Url")
                {
                    connection.Url = part.Substring(index + 1).Trim();
                }
            }
            return connection;
        }
    }
}
