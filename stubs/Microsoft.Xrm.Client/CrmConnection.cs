// Stub of Microsoft.Xrm.Client.CrmConnection (no registry here serves that assembly): keeps the
// Url of a "Key=Value; Key=Value" connection string, which the stand-in OrganizationService reads.
using System;
using System.Data.Common;

namespace Microsoft.Xrm.Client
{
    public class CrmConnection
    {
        public TimeSpan Timeout { get; set; }

        internal string Url { get; private set; }

        public static CrmConnection Parse(string connectionString)
        {
            var values = new DbConnectionStringBuilder { ConnectionString = connectionString };
            return new CrmConnection { Url = (string)values["Url"] };
        }
    }
}
