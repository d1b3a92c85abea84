namespace HydroModUpdater2
{
    partial class Form1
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.textBox_ModServer = new System.Windows.Forms.TextBox();
            this.progressBar_Progress = new System.Windows.Forms.ProgressBar();
            this.label_Transfered = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.button_Download = new System.Windows.Forms.Button();
            this.button_GetStatus = new System.Windows.Forms.Button();
            this.textBox_rFactorLocation = new System.Windows.Forms.TextBox();
            this.label_rFactorLocation = new System.Windows.Forms.Label();
            this.label_ModDownloadServer = new System.Windows.Forms.Label();
            this.button_Browse = new System.Windows.Forms.Button();
            this.label_rFactorStatus = new System.Windows.Forms.Label();
            this.label_ServerStatus = new System.Windows.Forms.Label();
            this.label_checkUpdate = new System.Windows.Forms.Label();
            this.timer_glowAnimation = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetVersionNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerHydroModProtocolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel_bottom = new System.Windows.Forms.ToolStripStatusLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 23.09125F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 76.90875F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 79F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 202F));
            this.tableLayoutPanel1.Controls.Add(this.textBox_ModServer, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.progressBar_Progress, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label_Transfered, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.listView1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.button_Download, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.button_GetStatus, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.textBox_rFactorLocation, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label_rFactorLocation, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label_ModDownloadServer, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.button_Browse, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.label_rFactorStatus, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.label_ServerStatus, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.label_checkUpdate, 2, 5);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 24);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 88.60294F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.39706F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(818, 361);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // textBox_ModServer
            // 
            this.textBox_ModServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_ModServer.Enabled = false;
            this.textBox_ModServer.Location = new System.Drawing.Point(127, 282);
            this.textBox_ModServer.Name = "textBox_ModServer";
            this.textBox_ModServer.Size = new System.Drawing.Size(407, 20);
            this.textBox_ModServer.TabIndex = 10;
            this.textBox_ModServer.Text = "https://www.modserver.example/svn/HydroMod/trunk";
            this.textBox_ModServer.TextChanged += new System.EventHandler(this.textBox_ModServer_TextChanged);
            // 
            // progressBar_Progress
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.progressBar_Progress, 4);
            this.progressBar_Progress.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar_Progress.Location = new System.Drawing.Point(3, 205);
            this.progressBar_Progress.Name = "progressBar_Progress";
            this.progressBar_Progress.Size = new System.Drawing.Size(812, 18);
            this.progressBar_Progress.TabIndex = 4;
            // 
            // label_Transfered
            // 
            this.label_Transfered.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.label_Transfered, 2);
            this.label_Transfered.Location = new System.Drawing.Point(3, 228);
            this.label_Transfered.Name = "label_Transfered";
            this.label_Transfered.Size = new System.Drawing.Size(106, 13);
            this.label_Transfered.TabIndex = 5;
            this.label_Transfered.Text = "0kb Total Transfered";
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.tableLayoutPanel1.SetColumnSpan(this.listView1, 4);
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.GridLines = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.Location = new System.Drawing.Point(3, 3);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(812, 196);
            this.listView1.TabIndex = 6;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "";
            this.columnHeader2.Width = 658;
            // 
            // button_Download
            // 
            this.button_Download.BackColor = System.Drawing.Color.Transparent;
            this.button_Download.Enabled = false;
            this.button_Download.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            this.button_Download.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.button_Download.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_Download.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_Download.Location = new System.Drawing.Point(127, 310);
            this.button_Download.Name = "button_Download";
            this.button_Download.Size = new System.Drawing.Size(91, 23);
            this.button_Download.TabIndex = 3;
            this.button_Download.UseVisualStyleBackColor = false;
            this.button_Download.MouseLeave += new System.EventHandler(this.button_Download_Leave);
            this.button_Download.Paint += new System.Windows.Forms.PaintEventHandler(this.button_Download_Paint);
            this.button_Download.Click += new System.EventHandler(this.button_Download_Click);
            this.button_Download.MouseEnter += new System.EventHandler(this.button_Download_Enter);
            // 
            // button_GetStatus
            // 
            this.button_GetStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_GetStatus.Enabled = false;
            this.button_GetStatus.FlatAppearance.BorderColor = System.Drawing.Color.Black;
            this.button_GetStatus.FlatAppearance.BorderSize = 4;
            this.button_GetStatus.Location = new System.Drawing.Point(16, 310);
            this.button_GetStatus.Name = "button_GetStatus";
            this.button_GetStatus.Size = new System.Drawing.Size(105, 23);
            this.button_GetStatus.TabIndex = 2;
            this.button_GetStatus.UseVisualStyleBackColor = true;
            this.button_GetStatus.MouseLeave += new System.EventHandler(this.button_GetStatus_MouseLeave);
            this.button_GetStatus.Paint += new System.Windows.Forms.PaintEventHandler(this.button_GetStatus_Paint);
            this.button_GetStatus.MouseEnter += new System.EventHandler(this.button_GetStatus_MouseEnter);
            this.button_GetStatus.Click += new System.EventHandler(this.button_GetStatus_Click);
            // 
            // textBox_rFactorLocation
            // 
            this.textBox_rFactorLocation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_rFactorLocation.Location = new System.Drawing.Point(127, 252);
            this.textBox_rFactorLocation.Name = "textBox_rFactorLocation";
            this.textBox_rFactorLocation.Size = new System.Drawing.Size(407, 20);
            this.textBox_rFactorLocation.TabIndex = 8;
            this.textBox_rFactorLocation.Text = "C:\\Program Files\\rFactor";
            this.textBox_rFactorLocation.TextChanged += new System.EventHandler(this.textBox_rFactorLocation_TextChanged);
            // 
            // label_rFactorLocation
            // 
            this.label_rFactorLocation.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label_rFactorLocation.AutoSize = true;
            this.label_rFactorLocation.Location = new System.Drawing.Point(34, 255);
            this.label_rFactorLocation.Name = "label_rFactorLocation";
            this.label_rFactorLocation.Size = new System.Drawing.Size(87, 13);
            this.label_rFactorLocation.TabIndex = 7;
            this.label_rFactorLocation.Text = "rFactor Location:";
            // 
            // label_ModDownloadServer
            // 
            this.label_ModDownloadServer.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label_ModDownloadServer.AutoSize = true;
            this.label_ModDownloadServer.Location = new System.Drawing.Point(5, 285);
            this.label_ModDownloadServer.Name = "label_ModDownloadServer";
            this.label_ModDownloadServer.Size = new System.Drawing.Size(116, 13);
            this.label_ModDownloadServer.TabIndex = 9;
            this.label_ModDownloadServer.Text = "Mod Download Server:";
            // 
            // button_Browse
            // 
            this.button_Browse.Location = new System.Drawing.Point(540, 250);
            this.button_Browse.Name = "button_Browse";
            this.button_Browse.Size = new System.Drawing.Size(73, 23);
            this.button_Browse.TabIndex = 11;
            this.button_Browse.UseVisualStyleBackColor = true;
            this.button_Browse.MouseLeave += new System.EventHandler(this.button_Browse_MouseLeave);
            this.button_Browse.Paint += new System.Windows.Forms.PaintEventHandler(this.button_Browse_Paint);
            this.button_Browse.Click += new System.EventHandler(this.button_Browse_Click);
            this.button_Browse.MouseEnter += new System.EventHandler(this.button_Browse_MouseEnter);
            // 
            // label_rFactorStatus
            // 
            this.label_rFactorStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_rFactorStatus.AutoSize = true;
            this.label_rFactorStatus.Location = new System.Drawing.Point(619, 255);
            this.label_rFactorStatus.Name = "label_rFactorStatus";
            this.label_rFactorStatus.Size = new System.Drawing.Size(73, 13);
            this.label_rFactorStatus.TabIndex = 12;
            this.label_rFactorStatus.Text = "rFactor Status";
            // 
            // label_ServerStatus
            // 
            this.label_ServerStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_ServerStatus.AutoSize = true;
            this.label_ServerStatus.Location = new System.Drawing.Point(619, 285);
            this.label_ServerStatus.Name = "label_ServerStatus";
            this.label_ServerStatus.Size = new System.Drawing.Size(71, 13);
            this.label_ServerStatus.TabIndex = 13;
            this.label_ServerStatus.Text = "Server Status";
            // 
            // label_checkUpdate
            // 
            this.label_checkUpdate.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.label_checkUpdate, 2);
            this.label_checkUpdate.Location = new System.Drawing.Point(540, 307);
            this.label_checkUpdate.Name = "label_checkUpdate";
            this.label_checkUpdate.Size = new System.Drawing.Size(243, 13);
            this.label_checkUpdate.TabIndex = 14;
            this.label_checkUpdate.Text = "Check for update after modifying rFactor Location.";
            // 
            // timer_glowAnimation
            // 
            this.timer_glowAnimation.Enabled = true;
            this.timer_glowAnimation.Interval = 10;
            this.timer_glowAnimation.Tick += new System.EventHandler(this.timer_glowAnimation_Tick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(818, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip_Main";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetVersionNumberToolStripMenuItem,
            this.registerHydroModProtocolToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // resetVersionNumberToolStripMenuItem
            // 
            this.resetVersionNumberToolStripMenuItem.Name = "resetVersionNumberToolStripMenuItem";
            this.resetVersionNumberToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.resetVersionNumberToolStripMenuItem.Text = "Reset Version Number";
            this.resetVersionNumberToolStripMenuItem.Click += new System.EventHandler(this.resetVersionNumberToolStripMenuItem_Click);
            // 
            // registerHydroModProtocolToolStripMenuItem
            // 
            this.registerHydroModProtocolToolStripMenuItem.Name = "registerHydroModProtocolToolStripMenuItem";
            this.registerHydroModProtocolToolStripMenuItem.Size = new System.Drawing.Size(225, 22);
            this.registerHydroModProtocolToolStripMenuItem.Text = "Register HydroMod Protocol";
            this.registerHydroModProtocolToolStripMenuItem.Click += new System.EventHandler(this.registerHydroModProtocolToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
            this.exitToolStripMenuItem.Text = "&Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel_bottom});
            this.statusStrip1.Location = new System.Drawing.Point(0, 363);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(818, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel_bottom
            // 
            this.toolStripStatusLabel_bottom.Name = "toolStripStatusLabel_bottom";
            this.toolStripStatusLabel_bottom.Size = new System.Drawing.Size(224, 17);
            this.toolStripStatusLabel_bottom.Text = "Make sure the rFactor Location is correct.";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(818, 385);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "HydroMod Updater";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button button_GetStatus;
        private System.Windows.Forms.Button button_Download;
        private System.Windows.Forms.ProgressBar progressBar_Progress;
        private System.Windows.Forms.Label label_Transfered;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Label label_rFactorLocation;
        private System.Windows.Forms.TextBox textBox_rFactorLocation;
        private System.Windows.Forms.Label label_ModDownloadServer;
        private System.Windows.Forms.TextBox textBox_ModServer;
        private System.Windows.Forms.Button button_Browse;
        private System.Windows.Forms.Label label_rFactorStatus;
        private System.Windows.Forms.Label label_ServerStatus;
        private System.Windows.Forms.Label label_checkUpdate;
        private System.Windows.Forms.Timer timer_glowAnimation;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetVersionNumberToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerHydroModProtocolToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_bottom;
    }
}
