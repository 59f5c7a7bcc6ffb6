namespace CRM.Solution.Import.Status
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.groupBoxCrmSettings = new System.Windows.Forms.GroupBox();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.lblDomain = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtLogin = new System.Windows.Forms.TextBox();
            this.lblLogin = new System.Windows.Forms.Label();
            this.txtOrgUrl = new System.Windows.Forms.TextBox();
            this.lblOrgUrl = new System.Windows.Forms.Label();
            this.dgvJobs = new System.Windows.Forms.DataGridView();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabCurrentJob = new System.Windows.Forms.TabPage();
            this.groupBoxJobDetail = new System.Windows.Forms.GroupBox();
            this.propertyGridJob = new System.Windows.Forms.PropertyGrid();
            this.groupBoxProgress = new System.Windows.Forms.GroupBox();
            this.lblImportStatus = new System.Windows.Forms.Label();
            this.lblImportProgress = new System.Windows.Forms.Label();
            this.progressBarJob = new System.Windows.Forms.ProgressBar();
            this.tabAllJobs = new System.Windows.Forms.TabPage();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.groupBoxProgSettings = new System.Windows.Forms.GroupBox();
            this.txtCheckInterval = new System.Windows.Forms.TextBox();
            this.lblCheckInterval = new System.Windows.Forms.Label();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSplitButton = new System.Windows.Forms.ToolStripSplitButton();
            this.groupBoxCrmSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvJobs)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabCurrentJob.SuspendLayout();
            this.groupBoxJobDetail.SuspendLayout();
            this.groupBoxProgress.SuspendLayout();
            this.tabAllJobs.SuspendLayout();
            this.tabSettings.SuspendLayout();
            this.groupBoxProgSettings.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxCrmSettings
            // 
            this.groupBoxCrmSettings.Controls.Add(this.txtDomain);
            this.groupBoxCrmSettings.Controls.Add(this.lblDomain);
            this.groupBoxCrmSettings.Controls.Add(this.txtPassword);
            this.groupBoxCrmSettings.Controls.Add(this.lblPassword);
            this.groupBoxCrmSettings.Controls.Add(this.txtLogin);
            this.groupBoxCrmSettings.Controls.Add(this.lblLogin);
            this.groupBoxCrmSettings.Controls.Add(this.txtOrgUrl);
            this.groupBoxCrmSettings.Controls.Add(this.lblOrgUrl);
            this.groupBoxCrmSettings.Location = new System.Drawing.Point(8, 14);
            this.groupBoxCrmSettings.Name = "groupBoxCrmSettings";
            this.groupBoxCrmSettings.Size = new System.Drawing.Size(915, 141);
            this.groupBoxCrmSettings.TabIndex = 0;
            this.groupBoxCrmSettings.TabStop = false;
            this.groupBoxCrmSettings.Text = "[ CRM Connection Settings ]";
            // 
            // txtDomain
            // 
            this.txtDomain.Location = new System.Drawing.Point(122, 57);
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.Size = new System.Drawing.Size(775, 20);
            this.txtDomain.TabIndex = 2;
            this.txtDomain.TextChanged += new System.EventHandler(this.txtDomain_TextChanged);
            // 
            // lblDomain
            // 
            this.lblDomain.AutoSize = true;
            this.lblDomain.Location = new System.Drawing.Point(19, 60);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.Size = new System.Drawing.Size(49, 13);
            this.lblDomain.TabIndex = 7;
            this.lblDomain.Text = "Domain :";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(122, 112);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(775, 20);
            this.txtPassword.TabIndex = 4;
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(19, 115);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(59, 13);
            this.lblPassword.TabIndex = 5;
            this.lblPassword.Text = "Password :";
            // 
            // txtLogin
            // 
            this.txtLogin.Location = new System.Drawing.Point(122, 86);
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new System.Drawing.Size(775, 20);
            this.txtLogin.TabIndex = 3;
            this.txtLogin.TextChanged += new System.EventHandler(this.txtLogin_TextChanged);
            // 
            // lblLogin
            // 
            this.lblLogin.AutoSize = true;
            this.lblLogin.Location = new System.Drawing.Point(19, 89);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new System.Drawing.Size(39, 13);
            this.lblLogin.TabIndex = 3;
            this.lblLogin.Text = "Login :";
            // 
            // txtOrgUrl
            // 
            this.txtOrgUrl.Location = new System.Drawing.Point(122, 31);
            this.txtOrgUrl.Name = "txtOrgUrl";
            this.txtOrgUrl.Size = new System.Drawing.Size(775, 20);
            this.txtOrgUrl.TabIndex = 1;
            this.txtOrgUrl.TextChanged += new System.EventHandler(this.txtOrgUrl_TextChanged);
            // 
            // lblOrgUrl
            // 
            this.lblOrgUrl.AutoSize = true;
            this.lblOrgUrl.Location = new System.Drawing.Point(19, 34);
            this.lblOrgUrl.Name = "lblOrgUrl";
            this.lblOrgUrl.Size = new System.Drawing.Size(88, 13);
            this.lblOrgUrl.TabIndex = 0;
            this.lblOrgUrl.Text = "Organization Url :";
            // 
            // dgvJobs
            // 
            this.dgvJobs.AllowUserToAddRows = false;
            this.dgvJobs.AllowUserToDeleteRows = false;
            this.dgvJobs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvJobs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvJobs.Location = new System.Drawing.Point(3, 3);
            this.dgvJobs.Name = "dgvJobs";
            this.dgvJobs.ReadOnly = true;
            this.dgvJobs.Size = new System.Drawing.Size(1006, 639);
            this.dgvJobs.TabIndex = 2;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabCurrentJob);
            this.tabControl.Controls.Add(this.tabAllJobs);
            this.tabControl.Controls.Add(this.tabSettings);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(1020, 671);
            this.tabControl.TabIndex = 3;
            // 
            // tabCurrentJob
            // 
            this.tabCurrentJob.Controls.Add(this.groupBoxJobDetail);
            this.tabCurrentJob.Controls.Add(this.groupBoxProgress);
            this.tabCurrentJob.Location = new System.Drawing.Point(4, 22);
            this.tabCurrentJob.Name = "tabCurrentJob";
            this.tabCurrentJob.Padding = new System.Windows.Forms.Padding(3);
            this.tabCurrentJob.Size = new System.Drawing.Size(1012, 645);
            this.tabCurrentJob.TabIndex = 0;
            this.tabCurrentJob.Text = "Job progress";
            this.tabCurrentJob.UseVisualStyleBackColor = true;
            this.tabCurrentJob.Enter += new System.EventHandler(this.tabCurrentJob_Enter);
            // 
            // groupBoxJobDetail
            // 
            this.groupBoxJobDetail.Controls.Add(this.propertyGridJob);
            this.groupBoxJobDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxJobDetail.Location = new System.Drawing.Point(3, 3);
            this.groupBoxJobDetail.Name = "groupBoxJobDetail";
            this.groupBoxJobDetail.Size = new System.Drawing.Size(1006, 550);
            this.groupBoxJobDetail.TabIndex = 1;
            this.groupBoxJobDetail.TabStop = false;
            this.groupBoxJobDetail.Text = " [ Job detail ]";
            // 
            // propertyGridJob
            // 
            this.propertyGridJob.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGridJob.Location = new System.Drawing.Point(3, 16);
            this.propertyGridJob.Name = "propertyGridJob";
            this.propertyGridJob.Size = new System.Drawing.Size(1000, 531);
            this.propertyGridJob.TabIndex = 0;
            // 
            // groupBoxProgress
            // 
            this.groupBoxProgress.Controls.Add(this.lblImportStatus);
            this.groupBoxProgress.Controls.Add(this.lblImportProgress);
            this.groupBoxProgress.Controls.Add(this.progressBarJob);
            this.groupBoxProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBoxProgress.Location = new System.Drawing.Point(3, 553);
            this.groupBoxProgress.Name = "groupBoxProgress";
            this.groupBoxProgress.Size = new System.Drawing.Size(1006, 89);
            this.groupBoxProgress.TabIndex = 3;
            this.groupBoxProgress.TabStop = false;
            this.groupBoxProgress.Text = " [ Job progress ]";
            this.groupBoxProgress.Visible = false;
            // 
            // lblImportStatus
            // 
            this.lblImportStatus.AutoSize = true;
            this.lblImportStatus.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblImportStatus.Location = new System.Drawing.Point(3, 16);
            this.lblImportStatus.Name = "lblImportStatus";
            this.lblImportStatus.Size = new System.Drawing.Size(35, 13);
            this.lblImportStatus.TabIndex = 3;
            this.lblImportStatus.Text = "status";
            // 
            // lblImportProgress
            // 
            this.lblImportProgress.AutoSize = true;
            this.lblImportProgress.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblImportProgress.Location = new System.Drawing.Point(956, 16);
            this.lblImportProgress.Name = "lblImportProgress";
            this.lblImportProgress.Size = new System.Drawing.Size(47, 13);
            this.lblImportProgress.TabIndex = 2;
            this.lblImportProgress.Text = "progress";
            // 
            // progressBarJob
            // 
            this.progressBarJob.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarJob.Location = new System.Drawing.Point(3, 55);
            this.progressBarJob.Name = "progressBarJob";
            this.progressBarJob.Size = new System.Drawing.Size(1000, 31);
            this.progressBarJob.TabIndex = 0;
            // 
            // tabAllJobs
            // 
            this.tabAllJobs.Controls.Add(this.dgvJobs);
            this.tabAllJobs.Location = new System.Drawing.Point(4, 22);
            this.tabAllJobs.Name = "tabAllJobs";
            this.tabAllJobs.Padding = new System.Windows.Forms.Padding(3);
            this.tabAllJobs.Size = new System.Drawing.Size(1012, 645);
            this.tabAllJobs.TabIndex = 1;
            this.tabAllJobs.Text = "All jobs";
            this.tabAllJobs.UseVisualStyleBackColor = true;
            this.tabAllJobs.Enter += new System.EventHandler(this.tabAllJobs_Enter);
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.groupBoxProgSettings);
            this.tabSettings.Controls.Add(this.groupBoxCrmSettings);
            this.tabSettings.Location = new System.Drawing.Point(4, 22);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Size = new System.Drawing.Size(1012, 645);
            this.tabSettings.TabIndex = 2;
            this.tabSettings.Text = "Settings";
            this.tabSettings.UseVisualStyleBackColor = true;
            // 
            // groupBoxProgSettings
            // 
            this.groupBoxProgSettings.Controls.Add(this.txtCheckInterval);
            this.groupBoxProgSettings.Controls.Add(this.lblCheckInterval);
            this.groupBoxProgSettings.Location = new System.Drawing.Point(8, 176);
            this.groupBoxProgSettings.Name = "groupBoxProgSettings";
            this.groupBoxProgSettings.Size = new System.Drawing.Size(915, 81);
            this.groupBoxProgSettings.TabIndex = 8;
            this.groupBoxProgSettings.TabStop = false;
            this.groupBoxProgSettings.Text = "[ Tool Settings ]";
            // 
            // txtCheckInterval
            // 
            this.txtCheckInterval.Location = new System.Drawing.Point(122, 31);
            this.txtCheckInterval.Name = "txtCheckInterval";
            this.txtCheckInterval.Size = new System.Drawing.Size(775, 20);
            this.txtCheckInterval.TabIndex = 1;
            this.txtCheckInterval.TextChanged += new System.EventHandler(this.txtCheckInterval_TextChanged);
            // 
            // lblCheckInterval
            // 
            this.lblCheckInterval.AutoSize = true;
            this.lblCheckInterval.Location = new System.Drawing.Point(19, 34);
            this.lblCheckInterval.Name = "lblCheckInterval";
            this.lblCheckInterval.Size = new System.Drawing.Size(81, 13);
            this.lblCheckInterval.TabIndex = 0;
            this.lblCheckInterval.Text = "Check interval :";
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar,
            this.toolStripStatusLabel,
            this.toolStripSplitButton});
            this.statusStrip.Location = new System.Drawing.Point(0, 671);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1020, 22);
            this.statusStrip.TabIndex = 4;
            this.statusStrip.Text = "statusStrip1";
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.AutoSize = false;
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(100, 16);
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(112, 17);
            this.toolStripStatusLabel.Text = "toolStripStatusLabel";
            this.toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripSplitButton
            // 
            this.toolStripSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButton.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton.Image")));
            this.toolStripSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton.Name = "toolStripSplitButton";
            this.toolStripSplitButton.Size = new System.Drawing.Size(72, 20);
            this.toolStripSplitButton.Text = "Try again";
            this.toolStripSplitButton.Visible = false;
            this.toolStripSplitButton.ButtonClick += new System.EventHandler(this.toolStripSplitButton_ButtonClick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1020, 693);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.statusStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "CRM Solution Import Status";
            this.groupBoxCrmSettings.ResumeLayout(false);
            this.groupBoxCrmSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvJobs)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabCurrentJob.ResumeLayout(false);
            this.groupBoxJobDetail.ResumeLayout(false);
            this.groupBoxProgress.ResumeLayout(false);
            this.groupBoxProgress.PerformLayout();
            this.tabAllJobs.ResumeLayout(false);
            this.tabSettings.ResumeLayout(false);
            this.groupBoxProgSettings.ResumeLayout(false);
            this.groupBoxProgSettings.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxCrmSettings;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtLogin;
        private System.Windows.Forms.Label lblLogin;
        private System.Windows.Forms.TextBox txtOrgUrl;
        private System.Windows.Forms.Label lblOrgUrl;
        private System.Windows.Forms.TextBox txtDomain;
        private System.Windows.Forms.Label lblDomain;
        private System.Windows.Forms.DataGridView dgvJobs;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabCurrentJob;
        private System.Windows.Forms.TabPage tabAllJobs;
        private System.Windows.Forms.TabPage tabSettings;
        private System.Windows.Forms.GroupBox groupBoxJobDetail;
        private System.Windows.Forms.PropertyGrid propertyGridJob;
        private System.Windows.Forms.ProgressBar progressBarJob;
        private System.Windows.Forms.Label lblImportProgress;
        private System.Windows.Forms.GroupBox groupBoxProgress;
        private System.Windows.Forms.Label lblImportStatus;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton;
        private System.Windows.Forms.GroupBox groupBoxProgSettings;
        private System.Windows.Forms.TextBox txtCheckInterval;
        private System.Windows.Forms.Label lblCheckInterval;
    }
}
