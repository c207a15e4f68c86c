namespace IBMSReader.Tests
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;
    using Xunit;

    public class DatabaseTests
    {
        public DatabaseTests()
        {
            // xUnit builds a new instance for every test, so each test starts on freshly created
            // tables.
            Db.Reset();
        }

        /// <summary>
        /// Fills the setup tab with the test server and the given password, then clicks the
        /// connection test. Returns the texts of the message boxes, which are answered with OK.
        /// </summary>
        private static System.Collections.Generic.List<string> TestConnection(FormMain form, string password)
        {
            Ui.Get<RadPageView>(form, "tabControl").SelectedTab = Ui.Get<RadPageViewPage>(form, "tabPageSetup");
            Ui.Get<TextBox>(form, "textBoxMysqlServer").Text = Db.Server;
            Ui.Get<TextBox>(form, "textBoxMysqlDatabase").Text = Db.Name;
            Ui.Get<TextBox>(form, "textBoxMysqlUserid").Text = Db.User;
            Ui.Get<TextBox>(form, "textBoxMysqlPassword").Text = password;
            return Ui.Answer(DialogResult.OK, () => Ui.Get<RadButton>(form, "buttonTestDBConnect").PerformClick());
        }

        [Fact]
        public void ConnectionTestWithTheRightPasswordFilesTheSourceBeatsAndSaves()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    FormMain form = session.Instances[0];
                    Assert.Equal(new[] { "Successful connection to database." }, TestConnection(form, Db.Password));
                    Assert.True(Ui.Get<bool>(form, "dbOK"));
                    // A successful test registers a source row named and typed IBMS, and the form
                    // keeps that row's id.
                    Assert.Equal(Convert.ToInt32(Db.Scalar("SELECT id FROM source WHERE name = 'IBMS' AND type = 'IBMS'")), Ui.Get<int>(form, "dataSourceID"));
                    // Success also saves the instance, carrying the database name that was tested.
                    Assert.Equal(Db.Name, session.Saved.Single().DatabaseName);

                    // Play/pause beats into the module's one row.
                    Ui.Get<RadPageView>(form, "tabControl").SelectedTab = Ui.Get<RadPageViewPage>(form, "tabPageRun");
                    RadButton playPause = Ui.Get<RadButton>(form, "radButtonPlayPause");
                    playPause.PerformClick();
                    Assert.Equal("Reader Manually Disabled", Db.Scalar("SELECT message FROM agent_status WHERE module = 'Programs'"));
                    Assert.False(Ui.Get<RadButton>(form, "buttonReadNow").Enabled);
                    // Re-running the connection test while the reader is paused must not re-enable
                    // Read Now or the data-feed timer.
                    Assert.Single(TestConnection(form, Db.Password));
                    Assert.False(Ui.Get<RadButton>(form, "buttonReadNow").Enabled);
                    Assert.False(Ui.Get<Timer>(form, "timerDatafeed").Enabled);
                    Ui.Get<RadPageView>(form, "tabControl").SelectedTab = Ui.Get<RadPageViewPage>(form, "tabPageRun");
                    playPause.PerformClick();
                    Assert.Equal("Reader Manually Enabled", Db.Scalar("SELECT message FROM agent_status WHERE module = 'Programs'"));
                    Assert.True(Ui.Get<RadButton>(form, "buttonReadNow").Enabled);

                    session.Main.Close();
                    Assert.Equal("Application Closed", Db.Scalar("SELECT message FROM agent_status WHERE module = 'Programs'"));
                    // Three different messages from the same module still leave one row, because
                    // each beat upserts.
                    Assert.Equal(1L, Db.Scalar("SELECT COUNT(*) FROM agent_status"));
                }
            });
        }

        [Fact]
        public void ConnectionTestWithAWrongPasswordFailsAndLogs()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    FormMain form = session.Instances[0];
                    Assert.Equal(new[] { "Could not connect to database." }, TestConnection(form, "wrong"));
                    Assert.False(Ui.Get<bool>(form, "dbOK"));
                    Assert.False(Ui.Get<RadButton>(form, "buttonReadNow").Enabled);
                    // The server's refusal text, naming the user, reaches the log file.
                    Assert.Contains("Access denied for user 'reader'", session.Log);
                }
            });
        }

        [Fact]
        public void ChannelsTabListsActiveChannelsUnderTheirHub()
        {
            Db.Execute("INSERT INTO sr_users_hub (hub_name) VALUES ('North')");
            // 'Gone' is deleted and must not be listed. 'Two' has no hub and is listed under
            // Global.
            Db.Execute("INSERT INTO channel (name, hubID, deleted) VALUES ('One', 1, 0), ('Two', NULL, 0), ('Gone', 1, 1)");
            Ui.Run(() =>
            {
                using (Session session = new Session(Db.Settings("A")))
                {
                    FormMain form = session.Instances[0];
                    Ui.Get<RadPageView>(form, "tabControl").SelectedTab = Ui.Get<RadPageViewPage>(form, "tabPageChannels");
                    GridViewComboBoxColumn column = (GridViewComboBoxColumn)((DataGridView)Ui.Get<RadGridView>(form, "radGridViewFeeds")).Columns[1];
                    // Sorting descending means only the set of names is compared, not the column's
                    // own order.
                    Assert.Equal(new[] { "North:One", "Global:Two" }, ((Channels)column.DataSource).Select(c => c.ContentGroup + ":" + c.Name).OrderByDescending(n => n));
                }
            });
        }

        [Fact]
        public void RenamingRenamesTheWindowAndTheSavedInstance()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session(Db.Settings("A")))
                {
                    FormMain form = session.Instances[0];
                    Ui.Get<TextBox>(form, "textBoxInstance").Text = "Renamed";
                    // The window title follows the text box at once. The saved name changes only
                    // when the main window closes.
                    Assert.Equal("Renamed", form.Text);
                    session.Main.Close();
                    Assert.Equal("Renamed", session.Saved.Single().InstanceName);
                }
            });
        }
    }
}
