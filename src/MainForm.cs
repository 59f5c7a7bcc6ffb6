/*
 * Shows the state of solution import jobs on a CRM organization, read as "importjob" records
 * through the Xrm SDK. Three background workers do the network work: one finds the first
 * unfinished job and hands it to a second that polls its progress in a loop, while a third loads
 * every job for the grid. The workers write into the shared fields CurrentJob and JobItems, and
 * their completion handlers, which run on the UI thread, copy those into the controls and start
 * the next step. Connection values and the polling interval come from user settings and are saved
 * back on every edit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using CRM.Solution.Import.Status.Properties;
using Microsoft.Xrm.Client;
using Microsoft.Xrm.Client.Services;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;

namespace CRM.Solution.Import.Status
{
    public partial class MainForm : Form
    {
        #region Attributes

        /// <summary>
        /// The job the progress tab follows. LoadCurrentImportJob sets it on a worker thread,
        /// GetProgress updates its Progress on another, and the UI reads it only in completion
        /// handlers; it is null when no running job was found.
        /// </summary>
        private JobItem CurrentJob;
        /// <summary>
        /// Replaced by each GetAllJobs run that gets past the settings check.
        /// </summary>
        private List<JobItem> JobItems = new List<JobItem>();
        /// <summary>
        /// Replaced by each load; GetProgress builds its own service and does not use this one.
        /// </summary>
        private IOrganizationService OrganizationService;

        /// <summary>
        /// Every start of these workers is guarded with IsBusy, because starting a busy
        /// BackgroundWorker throws.
        /// </summary>
        private readonly BackgroundWorker BgWorkerCurrentJob;
        private readonly BackgroundWorker BgWorkerCurrentJobProgress;
        private readonly BackgroundWorker BgWorkerJobs;

        #endregion

        #region Constructors

        public MainForm()
        {
            InitializeComponent();

            BgWorkerCurrentJob = new BackgroundWorker();
            BgWorkerCurrentJobProgress = new BackgroundWorker();
            BgWorkerJobs = new BackgroundWorker();

            BgWorkerCurrentJob.DoWork += bgWorkerCurrentJob_DoWork;
            BgWorkerCurrentJob.RunWorkerCompleted += bgWorkerCurrentJob_RunWorkerCompleted;
            BgWorkerCurrentJobProgress.DoWork += bgWorkerCurrentJobProgress_DoWork;
            BgWorkerCurrentJobProgress.RunWorkerCompleted += bgWorkerCurrentJobProgress_RunWorkerCompleted;
            BgWorkerJobs.DoWork += BgWorkerJobsOnDoWork;
            BgWorkerJobs.RunWorkerCompleted += BgWorkerJobsOnRunWorkerCompleted;

            // InitializeComponent has already attached the TextChanged handlers, so each
            // assignment here saves its setting again; the password is decrypted here and
            // re-encrypted by its handler.
            txtOrgUrl.Text = Settings.Default.OrgUrl;
            txtDomain.Text = Settings.Default.Domain;
            txtLogin.Text = Settings.Default.Login;
            txtPassword.Text = UnprotectPassword(Settings.Default.Password);
            txtCheckInterval.Text = Settings.Default.CheckInterval.ToString();

            // Progress runs from 0 to 100, matching the progress value that GetProgress treats as
            // complete at 100.
            progressBarJob.Minimum = 0;
            progressBarJob.Maximum = 100;
        }

        #endregion

        #region Methodes

        /// <summary>
        /// When any of the four settings is blank, tells the user which one and returns an empty
        /// string, which callers treat as a signal to stop. The checks run in a fixed order, so
        /// only the first missing field is reported.
        /// </summary>
        private string GetCrmConnectionString()
        {
            if (string.IsNullOrEmpty(txtOrgUrl.Text))
            {
                MessageBox.Show(Resources.MainForm_GetCrmConnectionString_You_need_do_specify__organization_url__in_settings_tab);
                return string.Empty;
            }

            if (string.IsNullOrEmpty(txtDomain.Text))
            {
                MessageBox.Show(Resources.MainForm_GetCrmConnectionString_You_need_do_specify__domain__in_settings_tab);
                return string.Empty;
            }

            if (string.IsNullOrEmpty(txtLogin.Text))
            {
                MessageBox.Show(Resources.MainForm_GetCrmConnectionString_You_need_do_specify__login__in_settings_tab);
                return string.Empty;
            }

            if (string.IsNullOrEmpty(txtPassword.Text))
            {
                MessageBox.Show(Resources.MainForm_GetCrmConnectionString_You_need_do_specify__password__in_settings_tab);
                return string.Empty;
            }

            // The builder quotes a value that holds ';', '=' or quotes, so it stays one value.
            return new DbConnectionStringBuilder
                {
                    { "Url", txtOrgUrl.Text }, { "Domain", txtDomain.Text },
                    { "Username", txtLogin.Text }, { "Password", txtPassword.Text }
                }.ConnectionString;
        }

        /// <summary>
        /// The password is kept encrypted for the current user in the settings. A value that does
        /// not decrypt, saved before it was encrypted, is taken as typed and saved back encrypted.
        /// </summary>
        private static string UnprotectPassword(string value)
        {
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(value), null,
                                                                       DataProtectionScope.CurrentUser));
            }
            catch (Exception)
            {
                return value;
            }
        }

        /// <summary>
        /// Reads a readable status from an import job's data XML. The root's status attribute wins;
        /// if it is missing or empty, the first solution manifest's result is used, with errortext
        /// appended. For example, result "failure" with errortext "Missing component" gives
        /// "failure  (Missing component)".
        /// </summary>
        private string GetStatus(string dataXml)
        {
            var ret = string.Empty;
            var xDoc = new XmlDocument();
            // With no resolver, loading cannot pull in external DTDs or entities.
            xDoc.XmlResolver = null;
            // LoadXml sits outside the try, so malformed XML is not swallowed here and reaches the
            // caller's own handler.
            xDoc.LoadXml(dataXml);

            try
            {
                XmlNode xNode = xDoc.SelectSingleNode("importexportxml");
                if (xNode != null && xNode.Attributes != null && xNode.Attributes["status"] != null)
                {
                    ret = xNode.Attributes["status"].Value;
                }

                if (string.IsNullOrEmpty(ret))
                {
                    xNode = xDoc.SelectSingleNode("importexportxml/solutionManifests/solutionManifest/result");
                    if (xNode != null && xNode.Attributes != null && xNode.Attributes["result"] != null)
                    {
                        ret = xNode.Attributes["result"].Value;
                        if (!string.IsNullOrEmpty(xNode.Attributes["errortext"].Value))
                        {
                            ret += string.Format("  ({0})", xNode.Attributes["errortext"].Value);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Errors inside the node reads are swallowed, so the result is whatever was gathered
            // before them, possibly an empty string.
            return ret;
        }

        #endregion

        #region [ Events handler ]

        #region [ Current job tab events ]

        #region [ Event handler ]

        /// <summary>
        /// Fires on every entry to the tab, so returning to it reloads the current job; a load
        /// already in progress is left alone.
        /// </summary>
        private void tabCurrentJob_Enter(object sender, EventArgs e)
        {
            if (!BgWorkerCurrentJob.IsBusy)
            {
                UpdateStripStatus("Loading, please wait ...");
                BgWorkerCurrentJob.RunWorkerAsync();
            }
        }

        #endregion

        #region [ Import current job ]

        /// <summary>
        /// Runs on a worker thread. Queries jobs that have no completedon value and keeps the first
        /// one the server returns in CurrentJob.
        /// </summary>
        private void LoadCurrentImportJob()
        {
            var conn = GetCrmConnectionString();

            // An empty string means a setting is missing; CurrentJob then keeps its previous
            // value, so the completion handler may show the older job again.
            if (string.IsNullOrEmpty(conn))
            {
                return;
            }

            UpdateStripStatus("Connecting ...");

            CrmConnection connection = CrmConnection.Parse(conn);
            // Five-minute timeout for this query.
            connection.Timeout = new TimeSpan(0, 5, 0);
            OrganizationService = new OrganizationService(connection);

            UpdateStripStatus("Querying for import job ...");

            var filterExpression = new FilterExpression();
            // A null completedon means the import has not finished.
            filterExpression.AddCondition(new ConditionExpression("completedon",
                                                                  ConditionOperator.Null));

            var query = new QueryExpression("importjob")
                {
                    ColumnSet = new ColumnSet(true), 
                    Criteria = filterExpression
                };

            var jobItems = new List<JobItem>();

            EntityCollection results;

            try
            {
                results = OrganizationService.RetrieveMultiple(query);

                UpdateStripStatus("Processing results ...");

                foreach (var entity in results.Entities)
                {
                    // name, solutionname and startedon are read directly rather than checked with
                    // Contains as in GetAllJobs, so a job lacking one of them ends in the catch
                    // below.
                    var jobItem = new JobItem
                        {
                            JobId = entity.Id, 
                            Name = entity["name"].ToString(),
                            SolutionName = entity["solutionname"].ToString(), 
                            CreatedOn = entity["startedon"].ToString()
                        };

                    if (entity.Attributes.Contains("progress"))
                    {
                        // The decimal is kept as is, for example 37.5, and truncated only when it
                        // is shown on the bars.
                        jobItem.Progress = Convert.ToDecimal(entity["progress"]);
                    }

                    if (entity.Attributes.Contains("data"))
                    {
                        // GetStatus runs inside this try, so malformed data XML is handled by the
                        // catch below as well.
                        jobItem.Status = GetStatus(entity["data"].ToString());
                    }

                    jobItems.Add(jobItem);
                }
            }
            catch (Exception ex)
            {
                UpdateStripStatus(string.Format("Failed to retrieve results! ({0})", ex.Message));
                // Retry calls the method again on the same worker thread and then returns, so the
                // inner call alone sets CurrentJob. Cancel falls through with an empty list,
                // leaving CurrentJob null, and the completion handler reports that no job was
                // found.
                if (MessageBox.Show(ex.Message, "Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                {
                    LoadCurrentImportJob();
                    return;
                }
            }

            // With several running imports, only the first in the result order is followed.
            CurrentJob = jobItems.FirstOrDefault();
        }

        private void bgWorkerCurrentJob_DoWork(object sender, DoWorkEventArgs e)
        {
            LoadCurrentImportJob();
        }

        private void bgWorkerCurrentJob_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An error thrown outside the query's try, such as a connection string that does not
            // parse, leaves CurrentJob as it was: report it instead.
            if (e.Error != null)
            {
                UpdateStripStatus(string.Format("Failed to retrieve results! ({0})", e.Error.Message), 100);
                CanTryAgain(true);
                return;
            }

            if (CurrentJob == null)
            {
                UpdateStripStatus("Job not found !", 100);
                CanTryAgain(true);
                return;
            }

            UpdateStripStatus("Job found!", 100);
            CanTryAgain(false);

            // Shows the job's loaded values before the first progress fetch finishes.
            propertyGridJob.SelectedObject = CurrentJob;

            // Starts the polling chain. If polling is already running, that chain goes on and
            // reads the refreshed CurrentJob on its next cycle.
            if (!BgWorkerCurrentJobProgress.IsBusy)
            {
                BgWorkerCurrentJobProgress.RunWorkerAsync();
            }
        }

        #endregion

        #region [ Get progress ]

        /// <summary>
        /// One polling step, run on a worker thread. It stores the fresh progress on CurrentJob,
        /// then blocks for the check interval. The completion handler restarts the worker until the
        /// progress reaches 100, so each cycle is a fetch, a wait and a UI refresh.
        /// </summary>
        private void GetProgress(Guid importId)
        {
            try
            {
                // A new connection is built each cycle, and the settings are checked again each
                // time, so a blank field shows its message box on every cycle.
                CrmConnection connection = CrmConnection.Parse(GetCrmConnectionString());
                // One-hour timeout, longer than the five minutes the list queries use.
                connection.Timeout = new TimeSpan(1, 0, 0);
                IOrganizationService organizationService = new OrganizationService(connection);

                var importJob = organizationService.Retrieve("importjob", importId, new ColumnSet(true));
                // Any failure from here on is swallowed below, and CurrentJob keeps its previous
                // Progress.
                var progress = Convert.ToDecimal(importJob["progress"]);

                CurrentJob.Progress = progress;

                // At 100 the method returns without sleeping, so the final refresh appears at
                // once.
                if (progress == 100)
                {
                    return;
                }
            }
            catch (Exception)
            {
                
            }

            // CheckInterval is passed to Thread.Sleep as milliseconds. A failed fetch still waits
            // here, so failures are retried at the same pace.
            System.Threading.Thread.Sleep(Settings.Default.CheckInterval);
        }

        private void bgWorkerCurrentJobProgress_DoWork(object sender, DoWorkEventArgs e)
        {
            // Reads CurrentJob.JobId as each cycle starts; both handlers that start this worker
            // check CurrentJob for null first.
            GetProgress(CurrentJob.JobId);
        }

        private void bgWorkerCurrentJobProgress_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (CurrentJob == null)
            {
                return;
            }

            groupBoxProgress.Visible = true;

            // The cast truncates, so a Progress of 45.678 sets both bars to 45 while the label
            // shows "45.68%".
            progressBarJob.Value = (int)CurrentJob.Progress;
            toolStripProgressBar.Value = progressBarJob.Value;
            lblImportProgress.Text = string.Format("{0}%", CurrentJob.Progress.ToString("0.00"));
            // Status is set only when the job is loaded, so it does not change while polling.
            lblImportStatus.Text = CurrentJob.Status;

            propertyGridJob.SelectedObject = CurrentJob;

            // Lets the form repaint before the next cycle is queued.
            Application.DoEvents();

            // Restarting from this handler is what makes polling repeat. It stops once Progress is
            // exactly 100 or CurrentJob is null.
            if (CurrentJob.Progress != 100 && !BgWorkerCurrentJobProgress.IsBusy)
            {
                BgWorkerCurrentJobProgress.RunWorkerAsync();
            }
        }

        #endregion

        #endregion

        #region [ All jobs tab events ]

        #region [ Event handler ]

        /// <summary>
        /// As on the progress tab, every entry reloads the whole list unless a load is already
        /// running.
        /// </summary>
        private void tabAllJobs_Enter(object sender, EventArgs e)
        {
            if (!BgWorkerJobs.IsBusy)
            {
                UpdateStripStatus("Loading, please wait ...");
                BgWorkerJobs.RunWorkerAsync();
            }
        }
        
        #endregion

        #region [ Import all jobs ]

        /// <summary>
        /// Runs on a worker thread and loads every import job. Each optional attribute is checked
        /// with Contains, so a partial record still becomes a row; only name is read without a
        /// check.
        /// </summary>
        private void GetAllJobs()
        {
            var conn = GetCrmConnectionString();

            if (string.IsNullOrEmpty(conn))
            {
                return;
            }

            // Reset after the settings check: missing settings keep the previous list, while a
            // failed or cancelled query leaves it empty, and the completion handler then offers
            // Try again.
            JobItems = new List<JobItem>();

            UpdateStripStatus("Connecting ...");

            CrmConnection connection = CrmConnection.Parse(conn);
            connection.Timeout = new TimeSpan(0, 5, 0);
            OrganizationService = new OrganizationService(connection);

            UpdateStripStatus("Querying for import jobs ...");

            var query = new QueryExpression("importjob") {ColumnSet = new ColumnSet(true)};

            EntityCollection results;

            try
            {
                results = OrganizationService.RetrieveMultiple(query);

                UpdateStripStatus("Processing results ...");

                foreach (var entity in results.Entities)
                {
                    var job = new JobItem { JobId = entity.Id, Name = entity["name"].ToString() };

                    if (entity.Attributes.Contains("solutionname"))
                    {
                        job.SolutionName = entity["solutionname"].ToString();
                    }

                    if (entity.Attributes.Contains("startedon"))
                    {
                        job.CreatedOn = entity["startedon"].ToString();
                    }

                    if (entity.Attributes.Contains("completedon"))
                    {
                        job.CompletedOn = entity["completedon"].ToString();
                    }

                    if (entity.Attributes.Contains("progress"))
                    {
                        job.Progress = Convert.ToDecimal(entity["progress"]);
                    }

                    if (entity.Attributes.Contains("data"))
                    {
                        job.Status = GetStatus(entity["data"].ToString());
                    }

                    JobItems.Add(job);
                }
            }
            catch (Exception ex)
            {
                UpdateStripStatus(string.Format("Failed to retrieve results! ({0})", ex.Message));
                if (MessageBox.Show(ex.Message, "Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) ==
                    DialogResult.Retry)
                {
                    // The retry runs nested on the same worker thread and rebuilds JobItems from
                    // scratch; nothing follows, so no return is needed.
                    GetAllJobs();
                }
            }
        }

        private void BgWorkerJobsOnDoWork(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            GetAllJobs();
        }

        private void BgWorkerJobsOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
        {
            if (runWorkerCompletedEventArgs.Error != null)
            {
                UpdateStripStatus(string.Format("Failed to retrieve results! ({0})", runWorkerCompletedEventArgs.Error.Message), 100);
                CanTryAgain(true);
                return;
            }

            if (JobItems.Count > 0)
            {
                // Jobs with no completedon have a null CompletedOn, which the default string
                // ordering puts first, so running imports appear at the top; other rows sort by
                // their date text as strings. With zero jobs the grid keeps its previous rows.
                dgvJobs.DataSource = JobItems.OrderBy(j => j.CompletedOn).ToList();
            }

            UpdateStripStatus(string.Format("{0} job(s) loaded!", JobItems.Count), 100);
            // Try again is offered only when nothing was loaded.
            CanTryAgain(JobItems.Count == 0);
        }

        #endregion

        #endregion

        #region [ Try again option ]

        private void CanTryAgain(bool canTryAgain)
        {
            toolStripSplitButton.Visible = canTryAgain;
        }

        private void toolStripSplitButton_ButtonClick(object sender, EventArgs e)
        {
            CanTryAgain(false);
            // Index 0 is the progress tab and 1 the list tab; on the Settings tab a click only
            // hides the button.
            switch (tabControl.SelectedIndex)
            {
                case 0:
                    if (!BgWorkerCurrentJob.IsBusy)
                    {
                        UpdateStripStatus("Loading, please wait ...");
                        BgWorkerCurrentJob.RunWorkerAsync();
                    }
                    break;
                case 1:
                    if (!BgWorkerJobs.IsBusy)
                    {
                        UpdateStripStatus("Loading, please wait ...");
                        BgWorkerJobs.RunWorkerAsync();
                    }
                    break;
            }
        }

        #endregion

        #region [ Settings tab events ]

        /// <summary>
        /// Matches the two-argument overload, so BeginInvoke can pass it to the UI thread.
        /// </summary>
        private delegate void UpdateStatusDelegate(string value, int progress);

        /// <summary>
        /// -1 marks work in progress and shows a marquee instead of a value.
        /// </summary>
        private void UpdateStripStatus(string message)
        {
            UpdateStripStatus(message, -1);
        }

        private void UpdateStripStatus(string message, int progress)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the call on the UI thread and returns at once, so a worker is
                // not blocked while the status is updated.
                BeginInvoke(new UpdateStatusDelegate(UpdateStripStatus), message, progress);
                return;
            }

            toolStripStatusLabel.Text = message;
            
            if (progress == -1)
            {
                toolStripProgressBar.Style = ProgressBarStyle.Marquee;
            }
            else
            {
                toolStripProgressBar.Style = ProgressBarStyle.Blocks;
                // The value must lie within the bar's range, 0 to 100 by default; callers pass 100
                // when a step ends.
                toolStripProgressBar.Value = progress;
            }

            // Processes pending messages so the new text is painted even while a long UI-thread
            // handler is running.
            Application.DoEvents();
        }

        private void txtOrgUrl_TextChanged(object sender, EventArgs e)
        {
            // Saved on every keystroke, so the stored value follows the box as it is typed.
            Settings.Default.OrgUrl = txtOrgUrl.Text;
            Settings.Default.Save();
        }

        private void txtDomain_TextChanged(object sender, EventArgs e)
        {
            Settings.Default.Domain = txtDomain.Text;
            Settings.Default.Save();
        }

        private void txtLogin_TextChanged(object sender, EventArgs e)
        {
            Settings.Default.Login = txtLogin.Text;
            Settings.Default.Save();
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            // Encrypted with DPAPI for the current Windows user and stored as Base64, which
            // UnprotectPassword reverses; only that user's profile can decrypt it.
            Settings.Default.Password = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(txtPassword.Text), null,
                                                                                     DataProtectionScope.CurrentUser));
            Settings.Default.Save();
        }

        private void txtCheckInterval_TextChanged(object sender, EventArgs e)
        {
            int checkInterval;
            // Text that is not a whole number is ignored, so the saved interval stays at the last
            // valid number typed.
            if (!int.TryParse(txtCheckInterval.Text, out checkInterval))
            {
                return;
            }

            Settings.Default.CheckInterval = checkInterval;
            Settings.Default.Save();
        }

        #endregion

        #endregion
    }
}
