/*
 * Runs one reader instance: a form whose settings object holds MySQL connection details, a read
 * interval, a day count and a list of feed URLs, each tied to a channel. On load it fills the
 * controls from those settings and tests the database on a background worker. When the connection
 * works and the reader is enabled, a one-second timer counts clockSeconds down to the next read.
 * Each read runs ReadProgramSchedule on bgWorkerDatafeed over m_dbConn and m_dbCommand, while the
 * UI code uses the separate m_dbConnGUI and m_dbCommandGUI pair. The read's result travels back
 * through m_errMsg, which the completion handler shows, logs and sends in a heartbeat before
 * restarting the timer.
 */
using BLSoft;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Cache;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ReaderUtils;
using Telerik.WinControls.UI;
using System.Xml.Linq;
using System.Data.Common;

namespace IBMSReader
{
    public partial class FormMain : RadForm
    {
        /// <summary>
        /// Seconds left until the next automatic read; setting it also redraws textBoxClock as
        /// h:mm:ss. For example 3725 is 62 whole minutes and 5 seconds, shown as 1:02:05. Hours
        /// never wrap, so 90000 shows 25:00:00.
        /// </summary>
        int clockSeconds
        {
            get { return m_clockSeconds; }
            set
            {
                m_clockSeconds = value;
                // Each part of a negative count is clamped to zero, so -30 displays as 0:00:00
                // while the stored value stays -30.
                int seconds = m_clockSeconds % 60;
                int totalMinutes = m_clockSeconds / 60;
                int minutes = totalMinutes % 60;
                int hours = totalMinutes / 60;
                textBoxClock.Text = string.Format("{0}:{1:00}:{2:00}", hours < 0 ? 0 : hours, minutes < 0 ? 0 : minutes, seconds < 0 ? 0 : seconds);
            }
        }

        /// <summary>
        /// Starting countdown value, replaced in FormMain_Load by the time left on the configured
        /// interval.
        /// </summary>
        private int m_clockSeconds = 300;
        private MultiInstance MyInstance = new MultiInstance();        // The custom class that stores all the options and settings for each channels
        /// <summary>
        /// Moment the current interval started counting; GetTimeToNextUpdateInSeconds adds the
        /// interval to its time of day.
        /// </summary>
        private DateTime lastCheckTime = DateTime.MinValue;
        /// <summary>
        /// Active channels loaded by ReadChannels; they feed the grid's channel combo,
        /// FindChannelByName and the Add dialog. The list is empty until ReadChannels succeeds.
        /// </summary>
        private Channels channelList = new Channels();
        private bool _enabled = true;
        /// <summary>
        /// Static, so every FormMain instance takes this same lock when reading or writing its own
        /// _enabled flag.
        /// </summary>
        private static readonly object locker = new object();

        /// <summary>
        /// Whether timed reads should run, mirrored from MyInstance.Enabled in FormMain_Load and
        /// ToggleEnabledStatus; every access goes through the lock.
        /// </summary>
        private bool enabled
        {
            get { lock (locker) { return _enabled; } }
            set { lock (locker) { this._enabled = value; } }
        } // Run the Datafeed

        /// <summary>
        /// Form title captured in FormMain_Load before the instance name overwrites it.
        /// </summary>
        private string originalInstanceName = string.Empty;
        /// <summary>
        /// Creates the common application data folder if needed and keeps the path of its parent
        /// directory.
        /// </summary>
        private string dataDir = System.IO.Directory.CreateDirectory(System.Windows.Forms.Application.CommonAppDataPath).Parent.FullName;

        public FormMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Heartbeat target; the parameterless form is used until a database check succeeds, after
        /// which ToggleDBStatus rebuilds it with the same server, port, database and credentials.
        /// </summary>
        private AgentStatus agentStatus = new AgentStatus();
        /// <summary>
        /// Status text shared between the read worker and the UI thread: ReadFeed presets the
        /// success text, any failure during the read overwrites it, and
        /// bgWorkerDatafeed_RunWorkerCompleted shows it.
        /// </summary>
        private string m_errMsg = string.Empty;
        /// <summary>
        /// Id of this reader's source, set by ToggleDBStatus; it stays 0 when the lookup throws,
        /// and the program queries and inserts filter or tag rows by it.
        /// </summary>
        int dataSourceID;
        /// <summary>
        /// Count of programs inserted during the current read; ReadFeed resets it to 0.
        /// </summary>
        int m_programsAdded;
        /// <summary>
        /// True after the last connection check succeeded; it gates the timer and the Read Now
        /// button.
        /// </summary>
        bool dbOK = false;
        /// <summary>
        /// Connection used only by the background read; DBInit replaces it on every run.
        /// </summary>
        private MySqlConnection m_dbConn;
        /// <summary>
        /// Connection used by the UI code and the loading worker; DBInitGUI replaces it each time
        /// it runs.
        /// </summary>
        private MySqlConnection m_dbConnGUI;
        private MySqlCommand m_dbCommand;
        private MySqlCommand m_dbCommandGUI;

        /// <summary>
        /// Fills the controls from MyInstance, so the settings object must be supplied through
        /// Settings before the form loads.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // Setup
            radGridViewFeeds.SelectionChanged += RadGridView1_SelectionChanged;

            // Rows are added in list order, and later handlers rely on grid row N addressing
            // TvListingsList[N]. The channel cell shows ContentGroup:Name.
            foreach (var item in MyInstance.TvListingsList)
            {
                radGridViewFeeds.Rows.Add(new object[] { item.Enabled, string.Format("{0}:{1}", item.Channel.ContentGroup, item.Channel.Name), item.Url, });
            }

            radGridViewFeeds.ContextMenuOpening += new ContextMenuOpeningEventHandler(radGridView1_ContextMenuOpening);
            radGridViewFeeds.CellBeginEdit += new GridViewCellCancelEventHandler(radGridView1_CellBeginEdit);
            radGridViewFeeds.CellEndEdit += new GridViewCellEventHandler(radGridView1_CellEndEdit);
            radGridViewFeeds.CellValueChanged += new GridViewCellEventHandler(radGridView1_CellValueChanged);

            // Captured before textBoxInstance is filled below, because that box's TextChanged
            // handler replaces the form title.
            originalInstanceName = Text;

            // Only the hours, minutes and seconds matter here; today's date merely carries the
            // interval inside the picker.
            timeCheckTvListings.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, MyInstance.UpdateInterval.Hours, MyInstance.UpdateInterval.Minutes, MyInstance.UpdateInterval.Seconds);
            // Starting the interval now makes the first countdown equal the whole interval plus
            // one second.
            lastCheckTime = DateTime.Now;
            clockSeconds = GetTimeToNextUpdateInSeconds();

            udNumDays.Value = MyInstance.ReadDays;

            // Both commands must exist before DBInit or DBInitGUI run, since those methods only
            // attach a new connection to an existing command.
            m_dbCommand = new MySqlCommand();
            m_dbCommandGUI = new MySqlCommand();

            // Only the flag is set here; the timer and buttons follow once bgWorkerLoading has
            // checked the database.
            enabled = MyInstance.Enabled;

            // Setup
            textBoxInstance.Text = MyInstance.InstanceName;
            // Connection fields shown for editing; buttonTestDBConnect_Click copies them back into
            // MyInstance. The port has no field on this form and comes from MyInstance.MySQLPort.
            textBoxFlowURL.Text = MyInstance.FlowURL;
            textBoxMysqlServer.Text = MyInstance.MySQLServer;
            textBoxMysqlDatabase.Text = MyInstance.DatabaseName;
            textBoxMysqlUserid.Text = MyInstance.MySQLUserid;
            textBoxMysqlPassword.Text = MyInstance.MySQLPassword;

            // Opens the UI connection off the UI thread; bgWorkerLoading_RunWorkerCompleted then
            // sets the database status and, if the reader is enabled, starts it.
            bgWorkerLoading.RunWorkerAsync();
        }

        /// <summary>
        /// Remove is usable only while at least one feed row is selected.
        /// </summary>
        private void RadGridView1_SelectionChanged(object sender, EventArgs e)
        {
            btnRemove.Enabled = radGridViewFeeds.SelectedRows.Count > 0;
        }

        /// <summary>
        /// Subscribed in FormMain_Load and does nothing; removing the method means removing that
        /// subscription too.
        /// </summary>
        private void radGridView1_CellValueChanged(object sender, GridViewCellEventArgs e)
        {

        }

        private void radGridView1_CellBeginEdit(object sender, GridViewCellCancelEventArgs e)
        {
        }

        /// <summary>
        /// Stores the picker's time of day as the read interval, so a picked 1:30:00 becomes a 90
        /// minute interval.
        /// </summary>
        private void timeCheckTvListings_ValueChanged(object sender, EventArgs e)
        {
            DateTime? selectedTime = timeCheckTvListings.Value;

            if (selectedTime.HasValue == true)
            {
                // Keeps the interval at 5 minutes or more. A value from midnight to 0:04 is raised
                // to 0:05:00, and the raised value is the one kept.
                if (selectedTime.Value.Hour == 0 && selectedTime.Value.Minute < 5)
                {
                    timeCheckTvListings.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, selectedTime.Value.Hour, 5, 0);
                    selectedTime = timeCheckTvListings.Value;
                }
                MyInstance.UpdateInterval = new TimeSpan(selectedTime.Value.Hour, selectedTime.Value.Minute, selectedTime.Value.Second);
            }

            // Any change restarts the countdown from now with the new interval.
            lastCheckTime = DateTime.Now;
            clockSeconds = GetTimeToNextUpdateInSeconds();
        }

        /// <summary>
        /// Case-insensitive match against the channel names from the last ReadChannels. It returns
        /// the first hit, or null when nothing matches or the list is empty.
        /// </summary>
        private Channel FindChannelByName(string name)
        {
            foreach (Channel item in this.channelList)
            {
                if (string.Compare(item.Name, name, true) == 0)
                    return item;
            }

            return null;
        }

        /// <summary>
        /// Copies an edited row back into the feed list at the same index: Enabled comes from
        /// column 0, the channel from column 1 and the URL from column 2.
        /// </summary>
        private void radGridView1_CellEndEdit(object sender, GridViewCellEventArgs e)
        {
            // With no current row there is nothing to copy.
            if (radGridViewFeeds.CurrentCell.RowIndex < 0)
                return;
            int rowIndex = radGridViewFeeds.CurrentCell.RowIndex;

            MyInstance.TvListingsList[rowIndex].Enabled = (bool)radGridViewFeeds.Rows[rowIndex].Cells[0].Value;

            // The combo's ValueMember is Name, so the cell holds a channel name; a name not found
            // in channelList leaves the stored channel unchanged.
            Channel channel = FindChannelByName((string)radGridViewFeeds.Rows[rowIndex].Cells[1].Value);
            if (channel != null)
                MyInstance.TvListingsList[rowIndex].Channel = channel;

            // A null or non-string cell leaves the stored URL as it was.
            string url = radGridViewFeeds.Rows[rowIndex].Cells[2].Value as string;
            if (url != null)
            {
                url = url.Trim();
                // The trimmed text is written back only when trimming changed it, for example when
                // the value had a trailing space.
                if (radGridViewFeeds.Rows[rowIndex].Cells[2].Value as string != url)
                    radGridViewFeeds.Rows[rowIndex].Cells[2].Value = url;
                MyInstance.TvListingsList[rowIndex].Url = url;
            }
        }

        /// <summary>
        /// Cancelling here suppresses every context menu on the feed grid.
        /// </summary>
        private void radGridView1_ContextMenuOpening(object sender, ContextMenuOpeningEventArgs e)
        {
            // Starting with Q2 2016 the RadGridView displays a default context menu, which you can customize or disable. 
            e.Cancel = true;
        }

        /// <summary>
        /// Reports the instance as stopped. When the whole application is exiting, a new
        /// MultiInstance built from this form's settings is added to Globals.instances.
        /// </summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            agentStatus.HeartBeat(false, "Application Closed", 0);

            if (Globals.exit)
                Globals.instances.Add(new MultiInstance(MyInstance));
        }

        /// <summary>
        /// Returns the form's own settings object rather than a copy, so a caller that changes it
        /// changes this form's state.
        /// </summary>
        public MultiInstance GetInstance()
        {
            return MyInstance;
        }

        /// <summary>
        /// Replaces the settings object; call this before the form loads so that FormMain_Load
        /// fills the controls from it.
        /// </summary>
        public void Settings(MultiInstance instance)
        {
            MyInstance = instance;
        }

        // Setter for instance (i.e. name of tab for each instance)
        public string instance
        {
            // Sets the tab title, the stored name and the text box; the text box's TextChanged
            // handler then writes the same value again.
            set { this.Text = value; MyInstance.InstanceName = value; textBoxInstance.Text = value; }
        }

        /// <summary>
        /// Builds a fresh connection for the background read from the stored settings, with 30
        /// second connect and 60 second command timeouts and utf8mb4, and points m_dbCommand at it.
        /// bgWorkerDatafeed_DoWork calls it at the start of each read.
        /// </summary>
        private void DBInit()
        {
            string connStr = string.Format("data source={0};user id={1};password={2};database={3};port={4};Connect Timeout=30;Default Command Timeout=60;CharSet=utf8mb4",
                                                MyInstance.MySQLServer,
                                                MyInstance.MySQLUserid,
                                                MyInstance.MySQLPassword,
                                                MyInstance.DatabaseName,
                                                MyInstance.MySQLPort);
            m_dbConn = new MySqlConnection(connStr);
            m_dbCommand.CommandType = CommandType.Text;
            m_dbCommand.Connection = m_dbConn;
        }

        /// <summary>
        /// Opens m_dbConn if it is not already open. A failure is logged and kept in m_errMsg, so
        /// the run reports it, and the method returns false.
        /// </summary>
        private bool DBConnect()
        {
            try
            {
                if (m_dbConn != null && m_dbConn.State != ConnectionState.Open)
                    m_dbConn.Open();
            }
            catch (Exception e)
            {
                m_errMsg = MyInstance.InstanceName + ": " + e.Message;
                ErrorLog.Log(m_errMsg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Closes m_dbConn; a failure is logged and the method returns false.
        /// </summary>
        public bool DBDisconnect()
        {
            try
            {
                // Close connection
                if (m_dbConn != null)
                    m_dbConn.Close();
            }
            catch (Exception e)
            {
                ErrorLog.Log(MyInstance.InstanceName + ": " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the same connection string as DBInit but for the UI side; it replaces m_dbConnGUI
        /// and rebinds m_dbCommandGUI to it.
        /// </summary>
        private void DBInitGUI()
        {
            string connStr = string.Format("data source={0};user id={1};password={2};database={3};port={4};Connect Timeout=30;Default Command Timeout=60;CharSet=utf8mb4",
                                                MyInstance.MySQLServer,
                                                MyInstance.MySQLUserid,
                                                MyInstance.MySQLPassword,
                                                MyInstance.DatabaseName,
                                                MyInstance.MySQLPort
            );
            m_dbConnGUI = new MySqlConnection(connStr);
            m_dbCommandGUI.CommandType = CommandType.Text;
            m_dbCommandGUI.Connection = m_dbConnGUI;
        }

        /// <summary>
        /// Opens m_dbConnGUI if needed. DBInitGUI must have run first; otherwise the null
        /// connection throws inside the try, and the method logs the error and returns false.
        /// </summary>
        private bool DBConnectGUI()
        {
            try
            {
                if (m_dbConnGUI.State != ConnectionState.Open)
                    m_dbConnGUI.Open();
            }
            catch (Exception e)
            {
                ErrorLog.Log(MyInstance.InstanceName + ": " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Closes the UI connection; a failure is logged and the method returns false.
        /// </summary>
        public bool DBDisconnectGUI()
        {
            try
            {
                // Close connection
                m_dbConnGUI.Close();
            }
            catch (Exception e)
            {
                ErrorLog.Log(MyInstance.InstanceName + ": " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Records the result of a connection check and sets the status icon, heartbeat target,
        /// timer and Read Now button to match it.
        /// </summary>
        private void ToggleDBStatus(bool ok)
        {
            dbOK = ok;
            // Cleared first, so the button is enabled again only on the ok path and only while the
            // reader is enabled.
            buttonReadNow.Enabled = false;

            if (ok)
            {
                int port;
                // A port that does not parse leaves port at 0 for the heartbeat connection.
                Int32.TryParse(MyInstance.MySQLPort, out port);
                agentStatus = new AgentStatus(MyInstance.MySQLServer, port, MyInstance.DatabaseName, MyInstance.MySQLUserid, MyInstance.MySQLPassword);
                agentStatus.ModuleName = "Programs";

                pictureBoxDBStatus.Image = imageListStatus.Images[0];
                // A working database alone does not start reads; the reader must also be enabled.
                if (enabled)
                {
                    timerDatafeed.Start();
                    buttonReadNow.Enabled = true;
                }
                // Reset so that a failed lookup leaves 0 rather than a stale id. Callers run this
                // method before DBDisconnectGUI, so the lookup below uses the still-open UI
                // connection.
                dataSourceID = 0;
                try
                {
                    SourceTracking st = new SourceTracking(m_dbConnGUI, "");
                    // Asks SourceTracking for this reader's source id over the UI connection;
                    // ReadProgramSchedule uses that id to scope programs and episodes.
                    dataSourceID = st.GetSourceId("IBMS", "IBMS", SourceTracking.SourceType.IBMS, "https://www.operative.com/ibms/", null);
                }
                catch (Exception ex)
                {
                    ErrorLog.Log(MyInstance.InstanceName + ": " + ex.Message);
                }
            }
            else
            {
                // On failure the heartbeat target falls back to the parameterless form and the
                // countdown stops.
                agentStatus = new AgentStatus();
                pictureBoxDBStatus.Image = imageListStatus.Images[1];
                timerDatafeed.Stop();
            }
        }

        /// <summary>
        /// Saves the edited connection fields into MyInstance, tests them on the UI connection,
        /// reports the result in a message box, and writes every instance's settings to the
        /// instances file.
        /// </summary>
        private void buttonTestDBConnect_Click(object sender, EventArgs e)
        {
            // Does nothing while a background read is running.
            if (bgWorkerDatafeed.IsBusy)
                return;

            Cursor = Cursors.WaitCursor;
            MyInstance.FlowURL = textBoxFlowURL.Text;
            MyInstance.MySQLServer = textBoxMysqlServer.Text;
            MyInstance.DatabaseName = textBoxMysqlDatabase.Text;
            MyInstance.MySQLUserid = textBoxMysqlUserid.Text;
            MyInstance.MySQLPassword = textBoxMysqlPassword.Text;

            DBInitGUI();

            if (!DBConnectGUI())
            {
                ToggleDBStatus(false);
                MessageBox.Show("Could not connect to database.");
            }
            else
            {
                // ToggleDBStatus runs before the connection is closed because its source lookup
                // uses that connection.
                ToggleDBStatus(true);
                MessageBox.Show("Successful connection to database.");

                // close connection
                DBDisconnectGUI();
            }

            // Replaces the first entry that has the same instance name with this form's settings
            // object before saving; with no match, the list is saved unchanged.
            for (int i = 0; i < Globals.instances.Count; i++)
            {
                if (Globals.instances[i].InstanceName == MyInstance.InstanceName)
                {
                    Globals.instances[i] = this.GetInstance();
                    break;
                }
            }
            XmlHelper.Serialize<List<MultiInstance>>(Globals.instances, Globals.instancesFile, true);

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Starts one read: stops the countdown, blocks Read Now, posts a status line and launches
        /// bgWorkerDatafeed. Only the completion handler restarts the timer.
        /// </summary>
        private void ReadFeed()
        {
            m_programsAdded = 0;
            timerDatafeed.Stop();
            buttonReadNow.Enabled = false;

            m_errMsg = "Reading Schedules.";
            textBoxStatus.Text = String.Format("{0}  {1}", DateTime.Now.ToLongTimeString(), m_errMsg);
            ErrorLog.Log(MyInstance.InstanceName + ": " + m_errMsg);

            // Preset success text; any failure during the run overwrites it, which is how the
            // completion handler tells success from failure.
            m_errMsg = "Feeds read successfully.";

            // If a read is already running no second one starts, but the countdown still restarts
            // below.
            if (!bgWorkerDatafeed.IsBusy)
                bgWorkerDatafeed.RunWorkerAsync();
            lastCheckTime = DateTime.Now;
            clockSeconds = GetTimeToNextUpdateInSeconds();
        }

        /// <summary>
        /// Runs once a second (Interval 1000). At a clock of 1 the tick drops it to 0 and starts a
        /// read in the same tick; a value already at or below 0 starts a read at once.
        /// </summary>
        private void timerDatafeed_Tick(object sender, EventArgs e)
        {
            if (clockSeconds > 0)
            {
                clockSeconds--;
            }
            if (clockSeconds <= 0)
            {
                ReadFeed();
            }
        }

        /// <summary>
        /// Runs on the UI thread after each read. The message is logged only when it still equals
        /// the preset success text, since failures were logged where they happened.
        /// </summary>
        private void bgWorkerDatafeed_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            textBoxStatus.Text = System.DateTime.Now.ToLongTimeString() + "  " + m_errMsg;

            if (m_errMsg == "Feeds read successfully.")
                ErrorLog.Log(MyInstance.InstanceName + ": " + m_errMsg);

            // The heartbeat gets whole minutes to the next read, so 301 seconds reports 5.
            clockSeconds = GetTimeToNextUpdateInSeconds();
            agentStatus.HeartBeat(true, m_errMsg, clockSeconds / 60);

            // The countdown resumes only if the last connection check passed.
            if (dbOK)
            {
                timerDatafeed.Start();
                buttonReadNow.Enabled = true;
            }
        }

        /// <summary>
        /// Returns every undeleted channel with its hub. Channels joined to a hub get the hub's id,
        /// and its name as ContentGroup; channels with no hub come from the second half of the
        /// union with a null HubID and the group 'Global'. A null command returns an empty list,
        /// and query errors propagate to the caller.
        /// </summary>
        private Channels GetActiveChameleonChannels(MySqlCommand dbCommand)
        {
            Channels channels = new Channels();

            if (dbCommand != null)
            {
                // Hub ID is null when "Global"
                dbCommand.CommandText = "SELECT C.id, C.name, H.ID, H.hub_name FROM channel C JOIN sr_users_hub H ON C.hubID=H.ID WHERE deleted = 0";
                dbCommand.CommandText += " UNION SELECT id, name, null, 'Global' FROM channel WHERE deleted = 0 AND hubID IS NULL";

                using (MySqlDataReader reader = dbCommand.ExecuteReader())
                {
                    if (reader != null && reader.HasRows == true)
                    {
                        while (reader.Read() == true)
                        {
                            Channel data = new Channel()
                            {
                                ID = reader.GetInt32(0),
                                Name = reader.IsDBNull(1) == true ? null : reader.GetString(1),
                                HubID = reader.IsDBNull(2) == true ? (int?)null : reader.GetInt32(2),
                                ContentGroup = reader.GetString(3),
                            };

                            if (data != null)
                                channels.Add(data);
                        }
                    }
                }
            }

            return channels;
        }

        /// <summary>
        /// Reads every row of program_rating; any error is logged and the rows read so far are
        /// returned.
        /// </summary>
        private List<Rating> GetProgramRatings()
        {
            List<Rating> ratings = new List<Rating>();

            try
            {
                if (m_dbCommand != null)
                {
                    m_dbCommand.CommandText = "SELECT id, hubId, code, disclaimer FROM program_rating";

                    using (MySqlDataReader reader = m_dbCommand.ExecuteReader())
                    {
                        if (reader != null && reader.HasRows == true)
                        {
                            while (reader.Read() == true)
                            {
                                // index walks the columns: each ++index moves to the next column
                                // before both the IsDBNull test and the read, so HubID uses column
                                // 1, Code column 2 and Disclaimer column 3.
                                int index = 0;
                                Rating data = new Rating()
                                {
                                    ID = reader.GetInt32(index),
                                    HubID = reader.IsDBNull(++index) == true ? (int?)null : reader.GetInt32(index),
                                    Code = reader.IsDBNull(++index) == true ? null : reader.GetString(index),
                                    Disclaimer = reader.IsDBNull(++index) == true ? null : reader.GetString(index),
                                };

                                if (data != null)
                                    ratings.Add(data);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ErrorLog.Log("GetProgramRatings", e);
            }

            return ratings;
        }

        /// <summary>
        /// Splits at the first separator only and returns one or two parts. With '|', 'a|b|c' gives
        /// 'a' and 'b|c'; with prefixSeparatorLine2 the second part becomes '| b|c'. Without a
        /// separator, the input comes back as a single element.
        /// </summary>
        private string[] SplitLines(string sourceStr, string separatorStr, bool prefixSeparatorLine2 = false)
        {
            string[] stringSeparators = new string[] { separatorStr };
            string[] lines = sourceStr.Split(stringSeparators, 2, StringSplitOptions.None);
            if (lines.Count() > 1)
            {
                if (prefixSeparatorLine2)
                {
                    lines[1] = string.Format("{0} {1}", separatorStr, lines[1]); // <-- your string starts with the separator!!!!!
                }
            }

            return lines;
        }

        /// <summary>
        /// Downloads and parses the XML at url with caching disabled, waiting up to 60 seconds. Any
        /// failure in the request, an HTTP error status or unparsable XML is logged and stored in
        /// m_errMsg, and the method returns null.
        /// </summary>
        public XDocument GetDataFromUrl(string url)
        {
            XDocument document = null;

            // try to check the url and it's content:
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                if (req != null)
                {
                    req.CachePolicy = new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                    req.Timeout = 60000; // 60 second timeout
                    using (HttpWebResponse response = req.GetResponse() as HttpWebResponse)
                    {
                        if (response != null)
                        {
                            using (var stream = response.GetResponseStream())
                            {
                                if (stream != null)
                                {
                                    document = XDocument.Load(stream);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_errMsg = this.MyInstance.InstanceName + ": GetDataFromUrl - '" + url + "' Failed : Error '" + ex.Message + "'";
                ErrorLog.Log(ErrorLogType.Error, m_errMsg);
            }

            return document;
        }

        /// <summary>
        /// Runs on the read worker over m_dbConn. For each enabled feed whose channel is still
        /// active, it caches the database's programs, episodes and scheduled start times and then
        /// fetches the feed. For any day that has a listing not yet scheduled, it deletes that
        /// day's schedule rows for the channel and inserts the day again in one transaction. A
        /// failing feed is logged and skipped, but an exception from the database work ends the
        /// whole run.
        /// </summary>
        private void ReadProgramSchedule()
        {
            string dateRangeParams = string.Empty;
            // With more than one day, the feed URL gets StartTime and EndTime query parameters in
            // yyyy-MM-dd, running from today to today plus ReadDays; with one day, no range is
            // sent.
            if (MyInstance.ReadDays > 1)
                dateRangeParams = string.Format("?StartTime={0}&EndTime={1}", DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.AddDays(MyInstance.ReadDays).ToString("yyyy-MM-dd"));

            // Queried once per run; each feed is matched against this list by channel ID.
            Channels chameleonActiveChannels = GetActiveChameleonChannels(m_dbCommand);

            foreach (TvListingsInfo tvInfoItem in MyInstance.TvListingsList)
            {
                // confirm that channel is enabled in user interface:
                if (!tvInfoItem.Enabled)
                    continue;

                // confirm that the channel is also "Enabled" in Chameleon:
                Channel savedChannel = chameleonActiveChannels.Find(x => x.ID == tvInfoItem.Channel.ID);
                // A feed whose channel is missing from the active list is skipped with a logged
                // error.
                if (savedChannel == null)
                {
                    m_errMsg = string.Format("{0}: Error: The Channel (ID:'{1}' Name:'{2}')  Was Not Found in the Database. Please update the Channel in the Feeds Lists for the URL '{3}'", this.MyInstance.InstanceName, tvInfoItem.Channel.ID, tvInfoItem.Channel.Name, tvInfoItem.Url);
                    ErrorLog.Log(ErrorLogType.Error, m_errMsg);
                    continue;
                }

                // confirm we have a Url property to get data from:
                if (string.IsNullOrEmpty(tvInfoItem.Url))
                {
                    m_errMsg = string.Format("{0}: Error: Url for Channel '{1}' is Empty", this.MyInstance.InstanceName, tvInfoItem.Channel.Name);
                    ErrorLog.Log(ErrorLogType.Error, m_errMsg);
                    continue;
                }

                // cache the list of current programs in database
                var existingProgramLookup = new Dictionary<string, int>();
                // Programs are cached per hub and source, keyed by name. <=> lets a null hub
                // (Global) match programs with no hub.
                m_dbCommand.CommandText = "SELECT ID, name FROM program WHERE sourceID=@datasource AND hubID<=>@hubID";
                // Parameters are cleared because m_dbCommand is reused for every statement of the
                // run.
                m_dbCommand.Parameters.Clear();
                m_dbCommand.Parameters.AddWithValue("@datasource", dataSourceID);
                m_dbCommand.Parameters.AddWithValue("@hubID", savedChannel.HubID);

                using (MySqlDataReader mysqlProgramReader = m_dbCommand.ExecuteReader())
                {
                    if (mysqlProgramReader.HasRows)
                    {
                        while (mysqlProgramReader.Read())
                        {
                            var key = mysqlProgramReader.GetString(1);

                            // Empty names are skipped, and the first ID seen for a repeated name
                            // wins.
                            if (key.Length > 0 && !existingProgramLookup.ContainsKey(key))           // IBMS doesn't seem to be very reliable. Can't assume that it won't send dupes
                                existingProgramLookup.Add(key, mysqlProgramReader.GetInt32(0));
                        }

                    }
                }

                //cache the list of current episodes in the database, so we can create new episodes for programs we already have, but not this episode
                var episodeLookup = new Dictionary<int, Dictionary<string, int>>();
                // Episodes are read for every program of this source across all hubs, grouped by
                // program ID and then episode name; the first ID for a repeated name wins.
                m_dbCommand.CommandText = string.Format("SELECT P.ID, E.ID, E.name FROM program_episode E JOIN program P ON P.ID=E.programID WHERE P.sourceID={0}", dataSourceID);

                using (MySqlDataReader episodeReader = m_dbCommand.ExecuteReader())
                {
                    if (episodeReader.HasRows)
                    {
                        while (episodeReader.Read())
                        {
                            int progID = episodeReader.GetInt32(0);
                            int epID = episodeReader.GetInt32(1);
                            var epName = episodeReader.GetString(2);

                            if (!episodeLookup.ContainsKey(progID))
                            {
                                episodeLookup.Add(progID, new Dictionary<string, int>());
                            }

                            if (!episodeLookup[progID].ContainsKey(epName))
                            {
                                episodeLookup[progID].Add(epName, epID);
                            }

                        }
                    }

                }

                // An existing program may have no episodes yet.
                foreach (int progID in existingProgramLookup.Values)
                    if (!episodeLookup.ContainsKey(progID))
                        episodeLookup.Add(progID, new Dictionary<string, int>());

                //cache the existing episode/starttime combos where we have a duplicate then we don't need to insert it into master_schedule
                var existingScheduledProgramLookup = new Dictionary<string, HashSet<DateTime>>();
                // Keys join the program name and episode name with no separator, matching the
                // Title plus Desc keys built for feed items below; each key maps to the start
                // times already scheduled on this channel.
                m_dbCommand.CommandText = string.Format("SELECT P.name, E.name, S.start FROM program_schedule S JOIN program P ON P.ID=S.programID JOIN program_episode E ON E.ID=S.episodeID WHERE channelID={0}", savedChannel.ID);

                using (MySqlDataReader scheduledProgramReader = m_dbCommand.ExecuteReader())
                {
                    if (scheduledProgramReader.HasRows)
                    {
                        while (scheduledProgramReader.Read())
                        {
                            var progName = scheduledProgramReader.GetString(0);
                            if (scheduledProgramReader.IsDBNull(1))
                                continue; // incomplete data type, that's odd.

                            progName += scheduledProgramReader.GetString(1);
                            DateTime starttime = scheduledProgramReader.GetDateTime(2);

                            if (!existingScheduledProgramLookup.ContainsKey(progName))
                            {
                                existingScheduledProgramLookup.Add(progName, new HashSet<DateTime>());
                            }

                            if (!existingScheduledProgramLookup[progName].Contains(starttime))
                            {
                                existingScheduledProgramLookup[progName].Add(starttime);
                            }
                        }
                    }

                }

                // import the programs from the xml file into the database
                TvListings tvListings = null;

                // The URL is trimmed before the date range is appended.
                string requestUrl = tvInfoItem.Url.Trim() + dateRangeParams;

                try
                {
                    XDocument xmlDoc = GetDataFromUrl(requestUrl);

                    if (xmlDoc == null)
                    {
                        m_errMsg = string.Format("{0}: Error Loading XML File from Url '{1}'", MyInstance.InstanceName, requestUrl);
                        ErrorLog.Log(ErrorLogType.Error, m_errMsg);
                        continue; // bail out for this item in the (possible) loop of multiple urls
                    }

                    // A null deserialization result or an exception is handled like a download
                    // failure: the feed is skipped and the message kept in m_errMsg.
                    tvListings = XmlHelper.DeserializeFromXDocument<TvListings>(xmlDoc);

                    if (tvListings == null)
                    {
                        m_errMsg = string.Format("{0}: Error Loading XML File from Url '{1}'", MyInstance.InstanceName, requestUrl);
                        ErrorLog.Log(ErrorLogType.Error, m_errMsg);
                        continue; // bail out for this item in the (possible) loop of multiple urls
                    }
                }
                catch (Exception ex)
                {
                    m_errMsg = string.Format("{0}: Error Loading XML File from Url '{1}'", MyInstance.InstanceName, requestUrl);
                    ErrorLog.Log(ErrorLogType.Error, string.Format("{0}: {1}", MyInstance.InstanceName, ex.Message));
                    ErrorLog.Log(ErrorLogType.Error, m_errMsg);
                    continue;
                }

                // Group by date. Items with no start time are left out.
                var listingsByDates = tvListings.Items.Where(x => x.StartTime.HasValue).GroupBy(x => x.StartTime.Value.Date);
                // Each date is checked and, if needed, rewritten on its own, so days that need no
                // refresh keep their rows.
                foreach (var day in listingsByDates)
                {
                    // A day is refreshed as soon as one listing with both times has a
                    // title-plus-description key that was never scheduled on this channel, or has
                    // a start time missing from that key's set.
                    bool needsRefreshData = false;
                    DateTime currentDate = day.Key;
                    foreach (var listingItem in day)
                    {
                        if (listingItem.StartTime.HasValue && listingItem.EndTime.HasValue)
                        {
                            var lookupKey = string.Format("{0}{1}", listingItem.Title, listingItem.Desc);
                            if (!existingScheduledProgramLookup.ContainsKey(lookupKey))
                            {
                                needsRefreshData = true;
                                break;
                            }

                            if (listingItem.StartTime.HasValue)
                            {
                                // The start time is rebuilt on the group date at whole seconds, so
                                // fractions of a second are dropped before the lookup.
                                var tempTime = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day, listingItem.StartTime.Value.Hour, listingItem.StartTime.Value.Minute, listingItem.StartTime.Value.Second);
                                if (!existingScheduledProgramLookup[lookupKey].Contains(tempTime))
                                {
                                    needsRefreshData = true;
                                    break;
                                }
                            }
                        }
                    }

                    if (needsRefreshData)
                    {
                        var dateName = currentDate.ToString("yyyy-MM-dd");
                        // The deletes and reinserts run in one transaction; if anything throws
                        // before Commit, the using block disposes it uncommitted and the day's
                        // deletes are not kept.
                        using (var mysqlTransaction = m_dbConn.BeginTransaction())
                        {
                            // The whole day for this channel is cleared from both tables,
                            // unchanged listings included, and then rebuilt from the feed.
                            m_dbCommand.CommandText = "DELETE FROM program_schedule_master WHERE DATE(start) = @start AND channelID = @channelID";
                            m_dbCommand.Parameters.Clear();
                            m_dbCommand.Parameters.AddWithValue("@start", dateName);
                            m_dbCommand.Parameters.AddWithValue("@channelID", tvInfoItem.Channel.ID);
                            m_dbCommand.ExecuteNonQuery();

                            m_dbCommand.CommandText = "DELETE FROM program_schedule WHERE DATE(start) = @start AND channelID = @channelID";
                            m_dbCommand.Parameters.Clear();
                            m_dbCommand.Parameters.AddWithValue("@start", dateName);
                            m_dbCommand.Parameters.AddWithValue("@channelID", tvInfoItem.Channel.ID);
                            m_dbCommand.ExecuteNonQuery();

                            foreach (var listingItem in day)
                            {
                                // Items without a title, or without both times, are not inserted,
                                // so they also drop out of a refreshed day.
                                if (string.IsNullOrWhiteSpace(listingItem.Title))
                                    continue;

                                if (listingItem.StartTime.HasValue && listingItem.EndTime.HasValue)
                                {

                                    int masterScheduleID = 0;

                                    // Insert program if doesn't exist: Only need to insert once if program already exists
                                    int programID = 0;
                                    int episodeID = 0;
                                    // Programs are found by exact title among this hub's programs
                                    // for the source. A new program is inserted with series set to
                                    // 1 and its duration in whole minutes, so 29.5 minutes stores
                                    // 29.
                                    if (!existingProgramLookup.TryGetValue(listingItem.Title, out programID))
                                    {
                                        // insert new program into database
                                        if (Globals.VerboseLogging)
                                            ErrorLog.Log(this.MyInstance.InstanceName + ": Add New Program: '" + listingItem.Title + "'");

                                        m_dbCommand.CommandText = "INSERT INTO program (name, nameShort, duration, hubID, sourceID, series) VALUES (@name, @nameShort, @duration, @hubId, @sourceID, 1)";
                                        m_dbCommand.Parameters.Clear();
                                        m_dbCommand.Parameters.AddWithValue("@name", listingItem.Title);
                                        m_dbCommand.Parameters.AddWithValue("@nameShort", listingItem.ShortName);
                                        m_dbCommand.Parameters.AddWithValue("@duration", (int)listingItem.Duration.TotalMinutes);
                                        m_dbCommand.Parameters.AddWithValue("@hubId", savedChannel.HubID);
                                        m_dbCommand.Parameters.AddWithValue("@sourceId", dataSourceID);
                                        m_dbCommand.ExecuteNonQuery();

                                        m_programsAdded++;
                                        // The new ID goes into both caches, so later items in this
                                        // run reuse the program and its first episode instead of
                                        // inserting them again.
                                        programID = (Int32)m_dbCommand.LastInsertedId;
                                        existingProgramLookup.Add(listingItem.Title, programID);

                                        episodeLookup.Add(programID, new Dictionary<string, int>());
                                        // Each episode takes its name from the item's Desc, with
                                        // season 1 and number 1.
                                        m_dbCommand.CommandText = "INSERT INTO program_episode (programID, seasonNumber, name, number) VALUES (@programID, 1, @name, 1)";
                                        m_dbCommand.Parameters.Clear();
                                        m_dbCommand.Parameters.AddWithValue("@programID", programID);
                                        m_dbCommand.Parameters.AddWithValue("@name", listingItem.Desc);
                                        m_dbCommand.ExecuteNonQuery();

                                        episodeID = (Int32)m_dbCommand.LastInsertedId;
                                        episodeLookup[programID].Add(listingItem.Desc, episodeID);

                                    }
                                    else if (!episodeLookup[programID].TryGetValue(listingItem.Desc, out episodeID))
                                    {
                                        // For a known program with a new description, only a new
                                        // episode is added.
                                        m_dbCommand.CommandText = "INSERT INTO program_episode (programID, seasonNumber, name, number) VALUES (@programID, 1, @name, 1)";
                                        m_dbCommand.Parameters.Clear();
                                        m_dbCommand.Parameters.AddWithValue("@programID", programID);
                                        m_dbCommand.Parameters.AddWithValue("@name", listingItem.Desc);
                                        m_dbCommand.ExecuteNonQuery();

                                        episodeID = (Int32)m_dbCommand.LastInsertedId;
                                        episodeLookup[programID].Add(listingItem.Desc, episodeID);
                                    }

                                    // programID stays 0 only when no ID was found or returned, and
                                    // then nothing is scheduled.
                                    if (programID != 0)
                                    {
                                        if (Globals.VerboseLogging)
                                            ErrorLog.Log(this.MyInstance.InstanceName + ": Add Program To Schedule: '" + listingItem.Title + "' Start At: " + listingItem.StartTime.Value.ToString("hh:mm:ss tt") + " End At: " + listingItem.EndTime.Value.ToString("hh:mm:ss tt"));

                                        // insert into program master schedule
                                        m_dbCommand.CommandText = "INSERT INTO program_schedule_master (channelID, programID, start, end, episodeID) VALUES ( @channelId, @programId, @start, @end, @episodeID)";
                                        m_dbCommand.Parameters.Clear();
                                        m_dbCommand.Parameters.AddWithValue("@channelId", savedChannel.ID);
                                        m_dbCommand.Parameters.AddWithValue("@programId", programID);
                                        m_dbCommand.Parameters.AddWithValue("@start", listingItem.StartTime);
                                        m_dbCommand.Parameters.AddWithValue("@end", listingItem.EndTime);
                                        m_dbCommand.Parameters.AddWithValue("@episodeID", episodeID);
                                        m_dbCommand.ExecuteNonQuery();

                                        // get the inserted master schedule id
                                        masterScheduleID = (Int32)m_dbCommand.LastInsertedId;

                                        // insert into program schedule
                                        if (masterScheduleID != 0)
                                        {
                                            // The schedule row links back to its master row
                                            // through msid, and it is written only when the master
                                            // insert returned an ID.
                                            m_dbCommand.CommandText = "INSERT INTO program_schedule (channelID, start, end, programID, msid, episodeID) VALUES ( @channelD, @start, @end, @programID, @masterScheduleID, @episodeID)";
                                            m_dbCommand.Parameters.Clear();
                                            m_dbCommand.Parameters.AddWithValue("@channelD", savedChannel.ID);
                                            m_dbCommand.Parameters.AddWithValue("@start", listingItem.StartTime);
                                            m_dbCommand.Parameters.AddWithValue("@end", listingItem.EndTime);
                                            m_dbCommand.Parameters.AddWithValue("@programID", programID);
                                            m_dbCommand.Parameters.AddWithValue("@masterScheduleID", masterScheduleID);
                                            m_dbCommand.Parameters.AddWithValue("@episodeID", episodeID);
                                            m_dbCommand.ExecuteNonQuery();
                                        }
                                    }
                                }
                            } // end loop tv listings (program items)

                            // Committed once per day, after all of that day's items are inserted.
                            mysqlTransaction.Commit();
                        } // end MySqlTransaction using
                    } // end if (needsRefreshData)
                }
            }
        }

        /// <summary>
        /// Runs off the UI thread: it builds a fresh connection, reads all feeds and closes the
        /// connection. An exception from the read is kept in m_errMsg, and an exception from setup
        /// is also logged.
        /// </summary>
        private void bgWorkerDatafeed_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                DBInit();
                if (DBConnect())
                {
                    try
                    {
                        ReadProgramSchedule();
                    }
                    catch (Exception ex)
                    {
                        m_errMsg = this.MyInstance.InstanceName + ": '" + ex.Message + "'";
                    }
                    // Closed whether or not the read threw.
                    DBDisconnect();
                }
            }
            catch (Exception ex)
            {
                m_errMsg = this.MyInstance.InstanceName + ": '" + ex.Message + "'";
                ErrorLog.Log(ErrorLogType.Error, m_errMsg);
            }
        }

        /// <summary>
        /// Takes the same path as a timer-driven read; the button is enabled only when the database
        /// checked ok and the reader is enabled.
        /// </summary>
        private void buttonReadNow_Click(object sender, EventArgs e)
        {
            ReadFeed();
        }

        /// <summary>
        /// Runs at load off the UI thread; the completion handler judges the result from the
        /// connection state, not from a return value.
        /// </summary>
        private void bgWorkerLoading_DoWork(object sender, DoWorkEventArgs e)
        {
            DBInitGUI();
            DBConnectGUI();
        }

        /// <summary>
        /// Runs on the UI thread: an open connection means the check passed, so
        /// ToggleDBStatus(true) runs before the connection is closed. An enabled reader is then
        /// started through ToggleEnabledStatus, which also sends the enabled heartbeat when the
        /// database is ok.
        /// </summary>
        private void bgWorkerLoading_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (m_dbConnGUI.State == ConnectionState.Open)
            {
                ToggleDBStatus(true);
                DBDisconnectGUI();
            }
            else
            {
                ToggleDBStatus(false);
            }

            if (enabled)
            {
                ToggleEnabledStatus(true);
            }
        }

        /// <summary>
        /// Reloads the active channels into channelList and the grid's channel combo over the UI
        /// connection. It does nothing unless the database checked ok, no read is running and the
        /// connection opens.
        /// </summary>
        private void ReadChannels()
        {
            if (dbOK && !bgWorkerDatafeed.IsBusy && DBConnectGUI())
            {
                try
                {
                    // Cleared first, so if the query throws the list is left empty rather than
                    // stale.
                    channelList.Clear();

                    try
                    {
                        channelList = GetActiveChameleonChannels(m_dbCommandGUI);

                        GridViewComboBoxColumn col = radGridViewFeeds.Columns[1] as GridViewComboBoxColumn;
                        if (col != null)
                        {
                            // The combo is unbound first and then bound to the new list with Name
                            // as its value, which is what FindChannelByName matches against.
                            col.DataSource = null;
                            col.DataSource = channelList;
                            col.ValueMember = "Name";
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorLog.Log(MyInstance.InstanceName + ": " + ex.Message);
                    }

                    DBDisconnectGUI();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Opening the Channels tab is what loads the channel list; a wait cursor shows while the
        /// query runs on the UI thread.
        /// </summary>
        private void tabControl_SelectedPageChanged(object sender, EventArgs e)
        {
            if (tabControl.SelectedPage == tabPageChannels)
            {
                Cursor = Cursors.WaitCursor;
                ReadChannels();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Keeps the tab title and the stored name equal to the typed name.
        /// </summary>
        private void textBoxInstance_TextChanged(object sender, EventArgs e)
        {
            this.Text = textBoxInstance.Text;
            MyInstance.InstanceName = textBoxInstance.Text;
        }

        /// <summary>
        /// Returns the seconds from now until lastCheckTime plus the interval. The interval's time
        /// of day is placed on today and lastCheckTime's time of day is added to it, so an interval
        /// of 0:05:00 and a last check at 10:00:00 give 10:05:00 today. At 10:00:00 that is 300
        /// seconds, truncated and then plus 1, giving 301. With no picker value the method returns
        /// 0, which makes the next tick start a read.
        /// </summary>
        private int GetTimeToNextUpdateInSeconds()
        {
            int seconds = 0;

            DateTime? selectedTime = timeCheckTvListings.Value;

            if (selectedTime.HasValue == true)
            {
                DateTime configuredTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, selectedTime.Value.Hour, selectedTime.Value.Minute, selectedTime.Value.Second);
                configuredTime = configuredTime.Add(new TimeSpan(lastCheckTime.Hour, lastCheckTime.Minute, lastCheckTime.Second));
                TimeSpan remaining = configuredTime - DateTime.Now;
                seconds = (int)remaining.TotalSeconds + 1;
            }

            return seconds;
        }

        /// <summary>
        /// While the application is exiting, closing passes through. Otherwise closing this form
        /// deletes the instance, so the user must confirm, and answering No keeps the form open.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Globals.exit)
                return;

            if (MessageBox.Show("Are you sure you want to delete this instance?", "Delete Instance", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        private void tabPageSetup_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The picker's bounds are 1 to 365, so ReadDays stays in that range when set here.
        /// </summary>
        private void udNumDays_ValueChanged(object sender, EventArgs e)
        {
            MyInstance.ReadDays = (int)udNumDays.Value;
        }

        /// <summary>
        /// Offers the current channelList, which is filled when the Channels tab is opened. On OK
        /// it appends the feed as enabled to both the settings list and the grid, keeping their
        /// indexes aligned, and then saves the instances file.
        /// </summary>
        private void btnAddTvListingFeed_Click(object sender, EventArgs e)
        {
            FormAddScheduleFeed dlg = new FormAddScheduleFeed();
            dlg.channelList = this.channelList;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                MyInstance.TvListingsList.Add(new TvListingsInfo(true, dlg.channel, dlg.URL));
                radGridViewFeeds.Rows.Add(new object[] { true, string.Format("{0}:{1}", dlg.channel.ContentGroup, dlg.channel.Name), dlg.URL, });
                XmlHelper.Serialize<List<MultiInstance>>(Globals.instances, Globals.instancesFile, true);
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Asks for confirmation with No as the default, then removes each selected index from the
        /// feed list and the grid and saves the instances file.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (radGridViewFeeds.SelectedRows.Count <= 0)
                return;

            if (MessageBox.Show("Delete Selected URL. Are You Sure?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            List<int> indexes = new List<int>();
            foreach (GridViewRowInfo sel in radGridViewFeeds.SelectedRows)
            {
                indexes.Add(sel.Index);
            }

            foreach (var index in indexes)
            {
                MyInstance.TvListingsList.RemoveAt(index);
                radGridViewFeeds.Rows[index].Delete();
            }
            XmlHelper.Serialize<List<MultiInstance>>(Globals.instances, Globals.instancesFile, true);
        }

        private void radGridView1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Write-only; the value is stored in defaultTab.
        /// </summary>
        public int DefaultTab { set { defaultTab = value; } }
        private int defaultTab = 0;

        /// <summary>
        /// Flips the reader between enabled and disabled, based on the stored setting.
        /// </summary>
        private void radButtonPlayPause_Click(object sender, EventArgs e)
        {
            if (MyInstance.Enabled == false)
            {
                ToggleEnabledStatus(true);
            }
            else
            {
                ToggleEnabledStatus(false);
            }
        }

        /// <summary>
        /// Stores the enabled state in the settings and in the locked flag, sets the play or pause
        /// image, and starts or stops the timer. Heartbeats are sent only when the database checked
        /// ok.
        /// </summary>
        private void ToggleEnabledStatus(bool ok)
        {
            MyInstance.Enabled = ok;
            enabled = ok;

            if (ok)
            {
                radButtonPlayPause.ImageIndex = 3;
                // Enabling while the database check has failed only changes the flag; the timer
                // waits for a later successful check.
                if (dbOK)
                {
                    agentStatus.HeartBeat(true, "Reader Manually Enabled", (int)MyInstance.UpdateInterval.TotalMinutes);
                    timerDatafeed.Start();
                    buttonReadNow.Enabled = true;
                }
                else
                {
                    buttonReadNow.Enabled = false;
                }
            }
            else
            {
                buttonReadNow.Enabled = false;
                radButtonPlayPause.ImageIndex = 0;
                if (dbOK) { agentStatus.HeartBeat(true, "Reader Manually Disabled", (int)MyInstance.UpdateInterval.TotalMinutes); }
                timerDatafeed.Stop();
            }

            // This assignment decides the button's final state, overriding the ones above: it is
            // usable only when both the database and the reader are ok.
            buttonReadNow.Enabled = (dbOK && MyInstance.Enabled);
        }

        /// <summary>
        /// Looks up the server and database name from the preferences at the given URL, fills the
        /// fields and then runs the connection test. If either value is empty, the fields are left
        /// untouched and a message is shown.
        /// </summary>
        private void radButtonGetDBInfo_Click(object sender, EventArgs e)
        {
            if (textBoxFlowURL.Text.Length == 0)
            {
                MessageBox.Show("Please enter a Flow URL");
                return;
            }

            FlowConnect connect = new FlowConnect(textBoxFlowURL.Text);
            if (null != connect)
            {
                var prefs = connect.GetPreferences();
                var serv = prefs.GetValue("DBLocation");
                var dbname = prefs.GetValue("DBName");

                if (serv.Length > 0 && dbname.Length > 0)
                {
                    textBoxMysqlServer.Text = serv;
                    textBoxMysqlDatabase.Text = dbname;
                    // PerformClick runs buttonTestDBConnect_Click at once, including its message
                    // box and the save of the instances file.
                    buttonTestDBConnect.PerformClick();
                }
                else
                    MessageBox.Show("Couldn't get attributes from that url");
            }
            else
                MessageBox.Show("Couldn't get attributes from that url");
        }
    }
}
