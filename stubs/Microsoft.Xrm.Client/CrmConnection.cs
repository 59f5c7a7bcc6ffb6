// Stub of Microsoft.Xrm.Client.CrmConnection (no registry here serves that assembly): parses a
// "Key=Value; Key=Value" connection string; the stand-in OrganizationService reads its Url.
using System;
using System.Collections.Generic;

namespace Microsoft.Xrm.Client
{
    public class CrmConnection
    {
        private readonly Dictionary<string, string> values =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public TimeSpan Timeout { get; set; }

        internal string Url
        {
            get
            {
                string url;
                return values.TryGetValue("Url", out url) ? url : null;
            }
        }

        public static CrmConnection Parse(string connectionString)
        {
            var connection = new CrmConnection();
            foreach (var part in connectionString.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var index = part.IndexOf('=');
                if (index > 0)
                {
                    connection.values[part.Substring(0, index).Trim()] = part.Substring(index + 1).Trim();
                }
            }
            return connection;
        }
    }
}
