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
