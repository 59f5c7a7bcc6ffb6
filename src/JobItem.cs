/*
 * Holds one solution import job's identity, progress, status and timing as plain settable
 * properties, grouped by ComponentModel Category and Description attributes into Identity, Status
 * and Timing, with no logic of its own.
 */
using System;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using System.ComponentModel;
using System.ServiceModel;

namespace CRM.Solution.Import.Status
{
    public class JobItem
    {
        [Category("Identity")]
        [Description("Job unique identifier")]
        public Guid JobId
        {
            get;
            set;
        }

        [Category("Identity")]
        [Description("Job name")]
        public string Name
        {
            get;
            set;
        }

        [Category("Identity")]
        [Description("Job solution name")]        
        public string SolutionName
        {
            get;
            set;
        }

        /// <summary>
        /// No range is enforced here, so any decimal the caller assigns is kept as is.
        /// </summary>
        [Category("Status")]
        [Description("Job import progress")]
        public decimal Progress
        {
            get;
            set;
        }

        [Category("Status")]
        [Description("Job import status")]
        public string Status
        {
            get;
            set;
        }

        /// <summary>
        /// Timing values are strings rather than DateTime, so their format is whatever the
        /// assigning code supplies and nothing here parses or compares them.
        /// </summary>
        [Category("Timing")]
        [Description("Job import creation")]        
        public string CreatedOn
        {
            get;
            set;
        }

        [Category("Timing")]
        [Description("Job import completion")]
        public string CompletedOn
        {
            get;
            set;
        }
    }
}
