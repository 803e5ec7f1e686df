namespace PrideVan
{
    partial class frmGarredexDiagnostic
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGarredexDiagnostic));
            this.btnStart = new System.Windows.Forms.Button();
            this.cbTrace = new System.Windows.Forms.CheckBox();
            this.bgwDiagnostics = new System.ComponentModel.BackgroundWorker();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cbLanguage = new System.Windows.Forms.ComboBox();
            this.llAbout = new System.Windows.Forms.LinkLabel();
            this.llSubmitTicket = new System.Windows.Forms.LinkLabel();
            this.tbMessage = new System.Windows.Forms.RichTextBox();
            this.btnOpenFolder = new System.Windows.Forms.Button();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.pbFlag = new System.Windows.Forms.PictureBox();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFlag)).BeginInit();
            this.SuspendLayout();
            // 
            // btnStart
            // 
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.BackColor = System.Drawing.Color.DarkOrange;
            this.btnStart.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnStart.Name = "btnStart";
            this.btnStart.UseVisualStyleBackColor = false;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // cbTrace
            // 
            resources.ApplyResources(this.cbTrace, "cbTrace");
            this.cbTrace.Checked = true;
            this.cbTrace.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbTrace.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.cbTrace.Name = "cbTrace";
            this.cbTrace.UseVisualStyleBackColor = true;
            // 
            // bgwDiagnostics
            // 
            this.bgwDiagnostics.WorkerReportsProgress = true;
            this.bgwDiagnostics.WorkerSupportsCancellation = true;
            this.bgwDiagnostics.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwDiagnostics_DoWork);
            this.bgwDiagnostics.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwDiagnostics_ProgressChanged);
            this.bgwDiagnostics.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwDiagnostics_RunWorkerCompleted);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripLabel1});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            resources.ApplyResources(this.toolStripProgressBar1, "toolStripProgressBar1");
            // 
            // toolStripLabel1
            // 
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            this.toolStripLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.toolStripLabel1.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.toolStripLabel1.Name = "toolStripLabel1";
            // 
            // cbLanguage
            // 
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguage.FormattingEnabled = true;
            this.cbLanguage.Items.AddRange(new object[] {
            resources.GetString("cbLanguage.Items"),
            resources.GetString("cbLanguage.Items1"),
            resources.GetString("cbLanguage.Items2"),
            resources.GetString("cbLanguage.Items3"),
            resources.GetString("cbLanguage.Items4"),
            resources.GetString("cbLanguage.Items5")});
            resources.ApplyResources(this.cbLanguage, "cbLanguage");
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.SelectedIndexChanged += new System.EventHandler(this.cbLanguage_SelectedIndexChanged);
            // 
            // llAbout
            // 
            resources.ApplyResources(this.llAbout, "llAbout");
            this.llAbout.Name = "llAbout";
            this.llAbout.TabStop = true;
            this.llAbout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llAbout_LinkClicked);
            // 
            // llSubmitTicket
            // 
            resources.ApplyResources(this.llSubmitTicket, "llSubmitTicket");
            this.llSubmitTicket.Name = "llSubmitTicket";
            this.llSubmitTicket.TabStop = true;
            this.llSubmitTicket.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llSubmitTicket_LinkClicked);
            // 
            // tbMessage
            // 
            this.tbMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(93)))), ((int)(((byte)(76)))));
            this.tbMessage.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.tbMessage, "tbMessage");
            this.tbMessage.Name = "tbMessage";
            this.tbMessage.ReadOnly = true;
            // 
            // btnOpenFolder
            // 
            resources.ApplyResources(this.btnOpenFolder, "btnOpenFolder");
            this.btnOpenFolder.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.UseVisualStyleBackColor = false;
            this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
            // 
            // pbLogo
            // 
            this.pbLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbLogo.Image = global::PrideVan.Properties.Resources.garredex_logo;
            resources.ApplyResources(this.pbLogo, "pbLogo");
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.TabStop = false;
            this.pbLogo.Click += new System.EventHandler(this.pbLogo_Click);
            // 
            // pbFlag
            // 
            resources.ApplyResources(this.pbFlag, "pbFlag");
            this.pbFlag.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbFlag.Image = global::PrideVan.Properties.Resources.en;
            this.pbFlag.Name = "pbFlag";
            this.pbFlag.TabStop = false;
            this.pbFlag.Click += new System.EventHandler(this.pbFlag_Click);
            // 
            // frmGarredexDiagnostic
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(238)))), ((int)(((byte)(226)))));
            this.Controls.Add(this.btnOpenFolder);
            this.Controls.Add(this.tbMessage);
            this.Controls.Add(this.llSubmitTicket);
            this.Controls.Add(this.llAbout);
            this.Controls.Add(this.pbLogo);
            this.Controls.Add(this.pbFlag);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.cbLanguage);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.cbTrace);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmGarredexDiagnostic";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFlag)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.CheckBox cbTrace;
        private System.ComponentModel.BackgroundWorker bgwDiagnostics;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ComboBox cbLanguage;
        private System.Windows.Forms.PictureBox pbFlag;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.LinkLabel llAbout;
        private System.Windows.Forms.LinkLabel llSubmitTicket;
        private System.Windows.Forms.RichTextBox tbMessage;
        private System.Windows.Forms.Button btnOpenFolder;
    }
}
