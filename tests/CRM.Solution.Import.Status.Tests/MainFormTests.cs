/*
 * Drives MainForm on the test thread. Each test writes importjob records to a temp XML file,
 * points the shared settings at it, opens the form and pumps the message loop until a status or
 * progress text reaches the expected value. The settings object is static and shared, so tests run
 * one at a time. Every wait goes through PumpUntil, which fails the test after fifteen seconds
 * instead of hanging.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CRM.Solution.Import.Status.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CRM.Solution.Import.Status.Tests
{
    /// <summary>
    /// Drives MainForm through the handlers the designer wires (tab entry, Try again, the text
    /// boxes) against an organization file that each test writes for the stand-in service.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// Fixed, distinct ids let the tests match grid rows and the selected job to known records
        /// and check their sort order.
        /// </summary>
        private static readonly Guid Running = new Guid("0b9d7c54-8e21-4f6a-b3c0-7a6e5d4c3b2a");
        private static readonly Guid Done = new Guid("6f2c1e1a-3b7d-4c52-9a0e-1d2f3a4b5c6d");
        private static readonly Guid Failed = new Guid("c3a1f0e2-5d4b-4a39-8f17-2e6b9c8d7a10");

        /// <summary>
        /// GetTempFileName creates the file at once. WriteOrganization overwrites it and Dispose
        /// deletes it.
        /// </summary>
        private readonly string orgFile = Path.GetTempFileName();
        private MainForm form;

        public MainFormTests()
        {
            // This lets work posted through SynchronizationContext.Current run on this thread
            // whenever DoEvents pumps.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        public void Dispose()
        {
            if (form != null)
            {
                // Only a form opened through Open is stored here. Forms built directly in a test
                // are left alone.
                form.Hide();
            }
            File.Delete(orgFile);
        }

        private static string Job(Guid id, string completedOn, string progress, string data)
        {
            // A null completedOn leaves out the completedon element, so the record has no such
            // attribute. Data sits in CDATA so the nested XML reaches the record as one text value
            // and not as child elements.
            return string.Format("<importjob id='{0}'><name>Customizations</name><solutionname>Contoso</solutionname>" +
                                 "<startedon>2026-12-13 10:05</startedon>{1}<progress>{2}</progress><data><![CDATA[{3}]]></data></importjob>",
                                 id, completedOn == null ? "" : "<completedon>" + completedOn + "</completedon>", progress, data);
        }

        private static string Manifest(string result, string errorText)
        {
            // errorText goes into a single-quoted attribute, so it is inserted as is and must
            // contain no quote or angle bracket.
            return string.Format("<importexportxml><solutionManifests><solutionManifest><result result='{0}' errortext='{1}' />" +
                                 "</solutionManifest></solutionManifests></importexportxml>", result, errorText);
        }

        private void WriteOrganization(params string[] jobs)
        {
            // The root's name is not checked; the records are its child elements.
            File.WriteAllText(orgFile, "<organization>" + string.Concat(jobs) + "</organization>");
        }

        /// <summary>
        /// Opens the window as the program does, with valid settings; the Job progress tab loads
        /// at start.
        /// </summary>
        private void Open(params string[] jobs)
        {
            WriteOrganization(jobs);
            Settings.Default.OrgUrl = orgFile;
            Settings.Default.Domain = "CONTOSO";
            Settings.Default.Login = "admin";
            Settings.Default.Password = "secret";
            // A 50 ms interval keeps the polling tests fast, since they must wait for at least one
            // refresh.
            Settings.Default.CheckInterval = 50;
            form = new MainForm();
            form.Show();
            // The texts must match exactly, including the space before "!" in the not-found text.
            PumpUntil(() => StatusText == "Job found!" || StatusText == "Job not found !");
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Find searches every descendant, and Single fails the test if the name is missing or
            // appears twice.
            return (T)parent.Controls.Find(name, true).Single();
        }

        private ToolStripItem StripItem(string name)
        {
            // Status strip items are not in Controls, so they are looked up by name in Items.
            return Find<StatusStrip>(form, "statusStrip").Items[name];
        }

        private string StatusText
        {
            get { return StripItem("toolStripStatusLabel").Text; }
        }

        private ToolStripSplitButton TryAgain
        {
            get { return (ToolStripSplitButton)StripItem("toolStripSplitButton"); }
        }

        private string ProgressText
        {
            get { return Find<Label>(form, "lblImportProgress").Text; }
        }

        private void SelectTab(int index)
        {
            Find<TabControl>(form, "tabControl").SelectedIndex = index;
        }

        private static void PumpUntil(Func<bool> done)
        {
            var end = DateTime.Now.AddSeconds(15);
            while (!done() && DateTime.Now < end)
            {
                // DoEvents runs pending messages and posted callbacks, and the short sleep keeps
                // the loop from spinning a core.
                Application.DoEvents();
                Thread.Sleep(5);
            }
            Assert.True(done());
        }

        private static void Pump(int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            // Pump keeps processing messages for a fixed time, for checks that nothing changes.
            PumpUntil(() => DateTime.Now >= end);
        }

        [Fact]
        public void SettingsTabSavesEachValueAtOnceAndIgnoresANonNumberInterval()
        {
            // Each text change is expected to save at once. Reload replaces the in-memory values
            // with the stored ones, and a fresh form reads them back.
            var first = new MainForm();
            var boxes = new[] { "txtOrgUrl", "txtDomain", "txtLogin", "txtPassword" };
            foreach (var box in boxes)
            {
                Find<TextBox>(first, box).Text = box + " value";
            }
            Find<TextBox>(first, "txtCheckInterval").Text = "1500";
            // "1500 ms" is not a number, so the interval from the line above must stay stored.
            Find<TextBox>(first, "txtCheckInterval").Text = "1500 ms";
            Assert.NotEqual("txtPassword value", Settings.Default.Password);

            Settings.Default.Reload();
            var next = new MainForm();

            foreach (var box in boxes)
            {
                Assert.Equal(box + " value", Find<TextBox>(next, box).Text);
            }
            Assert.Equal("1500", Find<TextBox>(next, "txtCheckInterval").Text);
        }

        [Fact]
        public void JobProgressTabFindsTheRunningJobAndPollsItsProgress()
        {
            // The finished job has a completion date, so the running job should be the one
            // selected.
            Open(Job(Done, "2026-12-01", "100", Manifest("success", "")),
                 Job(Running, null, "42.75", "<importexportxml status='Processing' />"));

            Assert.Equal("Job found!", StatusText);
            Assert.Equal(Running, ((JobItem)Find<PropertyGrid>(form, "propertyGridJob").SelectedObject).JobId);
            // Progress shows two decimals, while the bar takes the whole part: 42.75 gives 42.
            PumpUntil(() => ProgressText == "42.75%");
            Assert.Equal(42, Find<ProgressBar>(form, "progressBarJob").Value);
            Assert.Equal("Processing", Find<Label>(form, "lblImportStatus").Text);

            // Rewriting the file proves the form reads it again: the next poll shows 60.5 as
            // 60.50%.
            WriteOrganization(Job(Running, null, "60.5", "<importexportxml status='Processing' />"));
            PumpUntil(() => ProgressText == "60.50%");
        }

        [Fact]
        public void JobProgressTabStopsPollingAfterTheRefreshAtOneHundred()
        {
            Open(Job(Running, null, "100", "<importexportxml status='Processing' />"));
            PumpUntil(() => ProgressText == "100.00%");

            // After the refresh at 100 no more polls are expected, so 500 ms (ten intervals) must
            // pass without 50 showing.
            WriteOrganization(Job(Running, null, "50", "<importexportxml status='Processing' />"));
            Pump(500);

            Assert.Equal("100.00%", ProgressText);
        }

        [Fact]
        public void TryAgainLoadsTheJobProgressTabAgain()
        {
            Open(Job(Done, "2026-12-01", "100", Manifest("success", "")));
            Assert.Equal("Job not found !", StatusText);
            Assert.True(TryAgain.Visible);

            WriteOrganization(Job(Running, null, "42.75", "<importexportxml status='Processing' />"));
            // PerformButtonClick raises the split button's ButtonClick, not its drop-down.
            TryAgain.PerformButtonClick();

            PumpUntil(() => StatusText == "Job found!");
            Assert.False(TryAgain.Visible);
        }

        [Fact]
        public void AllJobsTabListsEveryJobSortedByCompletedOn()
        {
            Open(Job(Done, "2026-12-01 09:20", "100", Manifest("success", "")),
                 Job(Running, null, "42.75", "<importexportxml status='Processing' />"),
                 Job(Failed, "2026-11-28 16:41", "12.5", Manifest("failure", "A missing component")));
            // A semicolon separates entries in Key=Value connection strings, and the tab must
            // still load with one in the password.
            Find<TextBox>(form, "txtPassword").Text = "se;cret";

            SelectTab(1);
            PumpUntil(() => StatusText == "3 job(s) loaded!");

            var rows = (List<JobItem>)Find<DataGridView>(form, "dgvJobs").DataSource;
            // The job with no completion comes first, then the earlier completion before the later
            // one.
            Assert.Equal(new[] { Running, Failed, Done }, rows.Select(j => j.JobId));
            // A running job's status is its status attribute, and a finished one shows its result,
            // then two spaces and the error text in parentheses.
            Assert.Equal(new[] { "Processing", "failure  (A missing component)", "success" }, rows.Select(j => j.Status));
            Assert.False(TryAgain.Visible);
        }

        [Fact]
        public void AllJobsTabOffersTryAgainWhenNoJobLoads()
        {
            // With an empty organization no job loads, so Try again should appear.
            Open();
            SelectTab(1);
            PumpUntil(() => StatusText == "0 job(s) loaded!");
            Assert.True(TryAgain.Visible);

            WriteOrganization(Job(Done, "2026-12-01", "100", Manifest("success", "")));
            TryAgain.PerformButtonClick();

            PumpUntil(() => StatusText == "1 job(s) loaded!");
            Assert.False(TryAgain.Visible);
        }
    }
}
