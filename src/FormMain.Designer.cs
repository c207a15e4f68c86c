namespace IBMSReader
{
    partial class FormMain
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCheckBoxColumn columnEnabled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn columnChannel = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            System.Windows.Forms.DataGridViewTextBoxColumn columnUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControl = new Telerik.WinControls.UI.RadPageView();
            this.tabPageSetup = new Telerik.WinControls.UI.RadPageViewPage();
            this.radGroupBox4 = new Telerik.WinControls.UI.RadGroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxInstance = new System.Windows.Forms.TextBox();
            this.radGroupBox3 = new Telerik.WinControls.UI.RadGroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxFlowURL = new System.Windows.Forms.TextBox();
            this.radButtonGetDBInfo = new Telerik.WinControls.UI.RadButton();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxMysqlServer = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxMysqlDatabase = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxMysqlUserid = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxMysqlPassword = new System.Windows.Forms.TextBox();
            this.buttonTestDBConnect = new Telerik.WinControls.UI.RadButton();
            this.label10 = new System.Windows.Forms.Label();
            this.pictureBoxDBStatus = new System.Windows.Forms.PictureBox();
            this.radGroupBox5 = new Telerik.WinControls.UI.RadGroupBox();
            this.label12 = new System.Windows.Forms.Label();
            this.timeCheckTvListings = new Telerik.WinControls.UI.RadDateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.udNumDays = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.tabPageChannels = new Telerik.WinControls.UI.RadPageViewPage();
            this.radGridViewFeeds = new Telerik.WinControls.UI.RadGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAddTvListingFeed = new Telerik.WinControls.UI.RadButton();
            this.btnRemove = new Telerik.WinControls.UI.RadButton();
            this.tabPageRun = new Telerik.WinControls.UI.RadPageViewPage();
            this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
            this.radButtonPlayPause = new Telerik.WinControls.UI.RadButton();
            this.imageListControls = new System.Windows.Forms.ImageList(this.components);
            this.buttonReadNow = new Telerik.WinControls.UI.RadButton();
            this.textBoxClock = new System.Windows.Forms.TextBox();
            this.radGroupBox2 = new Telerik.WinControls.UI.RadGroupBox();
            this.textBoxStatus = new System.Windows.Forms.TextBox();
            this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
            this.timerDatafeed = new System.Windows.Forms.Timer(this.components);
            this.bgWorkerDatafeed = new System.ComponentModel.BackgroundWorker();
            this.bgWorkerLoading = new System.ComponentModel.BackgroundWorker();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageSetup);
            this.tabControl.Controls.Add(this.tabPageChannels);
            this.tabControl.Controls.Add(this.tabPageRun);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedPageChanged += new System.EventHandler(this.tabControl_SelectedPageChanged);
            // 
            // tabPageSetup
            // 
            this.tabPageSetup.Controls.Add(this.radGroupBox4);
            this.tabPageSetup.Controls.Add(this.radGroupBox3);
            this.tabPageSetup.Controls.Add(this.radGroupBox5);
            this.tabPageSetup.Name = "tabPageSetup";
            this.tabPageSetup.Text = "Setup";
            this.tabPageSetup.Click += new System.EventHandler(this.tabPageSetup_Click);
            // 
            // radGroupBox4
            // 
            this.radGroupBox4.Controls.Add(this.label1);
            this.radGroupBox4.Controls.Add(this.textBoxInstance);
            this.radGroupBox4.Location = new System.Drawing.Point(8, 6);
            this.radGroupBox4.Size = new System.Drawing.Size(536, 52);
            this.radGroupBox4.Text = "Instance";
            this.label1.Location = new System.Drawing.Point(10, 22);
            this.label1.Size = new System.Drawing.Size(95, 20);
            this.label1.Text = "Name:";
            this.textBoxInstance.Location = new System.Drawing.Point(110, 19);
            this.textBoxInstance.Size = new System.Drawing.Size(415, 20);
            this.textBoxInstance.TextChanged += new System.EventHandler(this.textBoxInstance_TextChanged);
            // 
            // radGroupBox3
            // 
            this.radGroupBox3.Controls.Add(this.label2);
            this.radGroupBox3.Controls.Add(this.textBoxFlowURL);
            this.radGroupBox3.Controls.Add(this.radButtonGetDBInfo);
            this.radGroupBox3.Controls.Add(this.label4);
            this.radGroupBox3.Controls.Add(this.textBoxMysqlServer);
            this.radGroupBox3.Controls.Add(this.label7);
            this.radGroupBox3.Controls.Add(this.textBoxMysqlDatabase);
            this.radGroupBox3.Controls.Add(this.label6);
            this.radGroupBox3.Controls.Add(this.textBoxMysqlUserid);
            this.radGroupBox3.Controls.Add(this.label8);
            this.radGroupBox3.Controls.Add(this.textBoxMysqlPassword);
            this.radGroupBox3.Controls.Add(this.buttonTestDBConnect);
            this.radGroupBox3.Controls.Add(this.label10);
            this.radGroupBox3.Controls.Add(this.pictureBoxDBStatus);
            this.radGroupBox3.Location = new System.Drawing.Point(8, 62);
            this.radGroupBox3.Size = new System.Drawing.Size(536, 176);
            this.radGroupBox3.Text = "Database";
            this.label2.Location = new System.Drawing.Point(10, 24);
            this.label2.Size = new System.Drawing.Size(95, 20);
            this.label2.Text = "Flow URL:";
            this.textBoxFlowURL.Location = new System.Drawing.Point(110, 21);
            this.textBoxFlowURL.Size = new System.Drawing.Size(290, 20);
            this.radButtonGetDBInfo.Location = new System.Drawing.Point(410, 19);
            this.radButtonGetDBInfo.Size = new System.Drawing.Size(115, 24);
            this.radButtonGetDBInfo.Text = "Get DB Info";
            this.radButtonGetDBInfo.Click += new System.EventHandler(this.radButtonGetDBInfo_Click);
            this.label4.Location = new System.Drawing.Point(10, 54);
            this.label4.Size = new System.Drawing.Size(95, 20);
            this.label4.Text = "Server:";
            this.textBoxMysqlServer.Location = new System.Drawing.Point(110, 51);
            this.textBoxMysqlServer.Size = new System.Drawing.Size(290, 20);
            this.label7.Location = new System.Drawing.Point(10, 84);
            this.label7.Size = new System.Drawing.Size(95, 20);
            this.label7.Text = "Database:";
            this.textBoxMysqlDatabase.Location = new System.Drawing.Point(110, 81);
            this.textBoxMysqlDatabase.Size = new System.Drawing.Size(290, 20);
            this.label6.Location = new System.Drawing.Point(10, 114);
            this.label6.Size = new System.Drawing.Size(95, 20);
            this.label6.Text = "User:";
            this.textBoxMysqlUserid.Location = new System.Drawing.Point(110, 111);
            this.textBoxMysqlUserid.Size = new System.Drawing.Size(290, 20);
            this.label8.Location = new System.Drawing.Point(10, 144);
            this.label8.Size = new System.Drawing.Size(95, 20);
            this.label8.Text = "Password:";
            this.textBoxMysqlPassword.Location = new System.Drawing.Point(110, 141);
            this.textBoxMysqlPassword.PasswordChar = '*';
            this.textBoxMysqlPassword.Size = new System.Drawing.Size(290, 20);
            this.buttonTestDBConnect.Location = new System.Drawing.Point(410, 139);
            this.buttonTestDBConnect.Size = new System.Drawing.Size(115, 24);
            this.buttonTestDBConnect.Text = "Test Connection";
            this.buttonTestDBConnect.Click += new System.EventHandler(this.buttonTestDBConnect_Click);
            this.label10.Location = new System.Drawing.Point(410, 54);
            this.label10.Size = new System.Drawing.Size(50, 20);
            this.label10.Text = "Status:";
            this.pictureBoxDBStatus.Location = new System.Drawing.Point(465, 52);
            this.pictureBoxDBStatus.Size = new System.Drawing.Size(16, 16);
            // 
            // radGroupBox5
            // 
            this.radGroupBox5.Controls.Add(this.label12);
            this.radGroupBox5.Controls.Add(this.timeCheckTvListings);
            this.radGroupBox5.Controls.Add(this.label9);
            this.radGroupBox5.Controls.Add(this.label3);
            this.radGroupBox5.Controls.Add(this.udNumDays);
            this.radGroupBox5.Controls.Add(this.label15);
            this.radGroupBox5.Location = new System.Drawing.Point(8, 242);
            this.radGroupBox5.Size = new System.Drawing.Size(536, 84);
            this.radGroupBox5.Text = "Schedule";
            this.label12.Location = new System.Drawing.Point(10, 24);
            this.label12.Size = new System.Drawing.Size(95, 20);
            this.label12.Text = "Read every:";
            this.timeCheckTvListings.CustomFormat = "H:mm:ss";
            this.timeCheckTvListings.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timeCheckTvListings.Location = new System.Drawing.Point(110, 21);
            this.timeCheckTvListings.ShowUpDown = true;
            this.timeCheckTvListings.Size = new System.Drawing.Size(90, 20);
            this.timeCheckTvListings.ValueChanged += new System.EventHandler(this.timeCheckTvListings_ValueChanged);
            this.label9.Location = new System.Drawing.Point(210, 24);
            this.label9.Size = new System.Drawing.Size(120, 20);
            this.label9.Text = "(h:mm:ss)";
            this.label3.Location = new System.Drawing.Point(10, 54);
            this.label3.Size = new System.Drawing.Size(95, 20);
            this.label3.Text = "Days to read:";
            this.udNumDays.Location = new System.Drawing.Point(110, 51);
            this.udNumDays.Maximum = new decimal(new int[] { 365, 0, 0, 0 });
            this.udNumDays.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.udNumDays.Size = new System.Drawing.Size(60, 20);
            this.udNumDays.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.udNumDays.ValueChanged += new System.EventHandler(this.udNumDays_ValueChanged);
            this.label15.Location = new System.Drawing.Point(180, 54);
            this.label15.Size = new System.Drawing.Size(60, 20);
            this.label15.Text = "days";
            // 
            // tabPageChannels
            // 
            this.tabPageChannels.Controls.Add(this.radGridViewFeeds);
            this.tabPageChannels.Controls.Add(this.panel1);
            this.tabPageChannels.Name = "tabPageChannels";
            this.tabPageChannels.Text = "Channels";
            // 
            // radGridViewFeeds
            // 
            columnEnabled.HeaderText = "Enabled";
            columnEnabled.Width = 60;
            columnChannel.HeaderText = "Channel";
            columnChannel.Width = 160;
            columnUrl.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            columnUrl.HeaderText = "URL";
            this.radGridViewFeeds.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { columnEnabled, columnChannel, columnUrl });
            this.radGridViewFeeds.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radGridViewFeeds.Name = "radGridViewFeeds";
            this.radGridViewFeeds.Click += new System.EventHandler(this.radGridView1_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAddTvListingFeed);
            this.panel1.Controls.Add(this.btnRemove);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Size = new System.Drawing.Size(552, 36);
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            this.btnAddTvListingFeed.Location = new System.Drawing.Point(8, 6);
            this.btnAddTvListingFeed.Size = new System.Drawing.Size(90, 24);
            this.btnAddTvListingFeed.Text = "Add";
            this.btnAddTvListingFeed.Click += new System.EventHandler(this.btnAddTvListingFeed_Click);
            this.btnRemove.Enabled = false;
            this.btnRemove.Location = new System.Drawing.Point(104, 6);
            this.btnRemove.Size = new System.Drawing.Size(90, 24);
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // tabPageRun
            // 
            this.tabPageRun.Controls.Add(this.radGroupBox1);
            this.tabPageRun.Controls.Add(this.radGroupBox2);
            this.tabPageRun.Name = "tabPageRun";
            this.tabPageRun.Text = "Run";
            // 
            // radGroupBox1
            // 
            this.radGroupBox1.Controls.Add(this.radButtonPlayPause);
            this.radGroupBox1.Controls.Add(this.buttonReadNow);
            this.radGroupBox1.Controls.Add(this.textBoxClock);
            this.radGroupBox1.Location = new System.Drawing.Point(8, 6);
            this.radGroupBox1.Size = new System.Drawing.Size(536, 64);
            this.radGroupBox1.Text = "Reader";
            this.radButtonPlayPause.ImageIndex = 0;
            this.radButtonPlayPause.ImageList = this.imageListControls;
            this.radButtonPlayPause.Location = new System.Drawing.Point(10, 20);
            this.radButtonPlayPause.Size = new System.Drawing.Size(34, 34);
            this.radButtonPlayPause.Click += new System.EventHandler(this.radButtonPlayPause_Click);
            this.buttonReadNow.Enabled = false;
            this.buttonReadNow.Location = new System.Drawing.Point(54, 25);
            this.buttonReadNow.Size = new System.Drawing.Size(100, 24);
            this.buttonReadNow.Text = "Read Now";
            this.buttonReadNow.Click += new System.EventHandler(this.buttonReadNow_Click);
            this.textBoxClock.Location = new System.Drawing.Point(405, 27);
            this.textBoxClock.ReadOnly = true;
            this.textBoxClock.Size = new System.Drawing.Size(120, 20);
            // 
            // radGroupBox2
            // 
            this.radGroupBox2.Controls.Add(this.textBoxStatus);
            this.radGroupBox2.Location = new System.Drawing.Point(8, 76);
            this.radGroupBox2.Size = new System.Drawing.Size(536, 50);
            this.radGroupBox2.Text = "Status";
            this.textBoxStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxStatus.ReadOnly = true;
            // 
            // imageListControls, imageListStatus: blank placeholder images. Controls: 0 shows the
            // reader stopped (play), 3 running (pause). Status: 0 connected, 1 not connected.
            // 
            this.imageListControls.ImageSize = new System.Drawing.Size(24, 24);
            for (int i = 0; i < 4; i++)
                this.imageListControls.Images.Add(new System.Drawing.Bitmap(24, 24));
            this.imageListStatus.ImageSize = new System.Drawing.Size(16, 16);
            for (int i = 0; i < 2; i++)
                this.imageListStatus.Images.Add(new System.Drawing.Bitmap(16, 16));
            // 
            // timerDatafeed, bgWorkerDatafeed, bgWorkerLoading
            // 
            this.timerDatafeed.Interval = 1000;
            this.timerDatafeed.Tick += new System.EventHandler(this.timerDatafeed_Tick);
            this.bgWorkerDatafeed.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerDatafeed_DoWork);
            this.bgWorkerDatafeed.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerDatafeed_RunWorkerCompleted);
            this.bgWorkerLoading.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerLoading_DoWork);
            this.bgWorkerLoading.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerLoading_RunWorkerCompleted);
            // 
            // FormMain
            // 
            this.ClientSize = new System.Drawing.Size(560, 380);
            this.Controls.Add(this.tabControl);
            this.Name = "FormMain";
            this.Text = "FormMain";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ImageList imageListStatus;
        private System.Windows.Forms.PictureBox pictureBoxDBStatus;
        private System.Windows.Forms.Timer timerDatafeed;
        private System.ComponentModel.BackgroundWorker bgWorkerDatafeed;
        private System.ComponentModel.BackgroundWorker bgWorkerLoading;
        private System.Windows.Forms.ImageList imageListControls;
        private Telerik.WinControls.UI.RadPageViewPage tabPageSetup;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox5;
        private System.Windows.Forms.Label label12;
        private Telerik.WinControls.UI.RadDateTimePicker timeCheckTvListings;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown udNumDays;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox3;
        private Telerik.WinControls.UI.RadButton radButtonGetDBInfo;
        private Telerik.WinControls.UI.RadButton buttonTestDBConnect;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxMysqlDatabase;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox textBoxMysqlPassword;
        private System.Windows.Forms.TextBox textBoxMysqlServer;
        public System.Windows.Forms.TextBox textBoxMysqlUserid;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox4;
        private System.Windows.Forms.TextBox textBoxInstance;
        private System.Windows.Forms.Label label1;
        private Telerik.WinControls.UI.RadPageViewPage tabPageChannels;
        private System.Windows.Forms.Panel panel1;
        private Telerik.WinControls.UI.RadGridView radGridViewFeeds;
        private Telerik.WinControls.UI.RadButton btnRemove;
        private Telerik.WinControls.UI.RadButton btnAddTvListingFeed;
        private Telerik.WinControls.UI.RadPageViewPage tabPageRun;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox2;
        private System.Windows.Forms.TextBox textBoxStatus;
        private Telerik.WinControls.UI.RadGroupBox radGroupBox1;
        private Telerik.WinControls.UI.RadButton radButtonPlayPause;
        private Telerik.WinControls.UI.RadButton buttonReadNow;
        private System.Windows.Forms.TextBox textBoxClock;
        private Telerik.WinControls.UI.RadPageView tabControl;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxFlowURL;
    }
}
