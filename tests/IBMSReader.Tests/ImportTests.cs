/*
 * Tests the Read Now import of listings from HTTP feeds into the program, program_episode,
 * program_schedule_master and program_schedule tables. FeedServer serves fixed XML per path on
 * loopback. Each test points channel IDs at its URLs, clicks Read Now on the Run tab and waits for
 * the datafeed worker. It then checks row counts, the status text, the agent_status message, the
 * log and the requested URLs.
 */
namespace IBMSReader.Tests
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;
    using Xunit;

    /// <summary>
    /// Serves each feed's text at its path on a loopback port and records the URLs asked for.
    /// </summary>
    class FeedServer : IDisposable
    {
        public readonly List<string> Asked = new List<string>();
        public readonly string Url;
        private readonly HttpListener listener = new HttpListener();

        public FeedServer(Dictionary<string, string> feeds)
        {
            Url = string.Format("http://127.0.0.1:{0}/", FreePort());
            listener.Prefixes.Add(Url);
            listener.Start();
            // One background thread answers requests in turn; it ends at the first exception,
            // which happens when Dispose closes the listener or when a path is missing from feeds.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        lock (Asked) Asked.Add(context.Request.RawUrl);
                        // Only the path picks the feed, so the query string that the importer adds
                        // does not matter.
                        byte[] body = Encoding.UTF8.GetBytes(feeds[context.Request.Url.AbsolutePath]);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Port 0 makes the system pick an unused loopback port, which is read back and released
        /// for the caller.
        /// </summary>
        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    public class ImportTests
    {
        private static readonly DateTime day = DateTime.Today.AddDays(1);

        private static string Listing(string title, string desc, DateTime start, int minutes)
        {
            // Times use the sortable yyyy-MM-ddTHH:mm:ss form and Duration is TimeSpan text, so 90
            // minutes gives 01:30:00.
            return string.Format("<TvListing><Name>{0}</Name><Title>{0}</Title><Desc>{1}</Desc><StartTime>{2:s}</StartTime><EndTime>{3:s}</EndTime><Duration>{4}</Duration></TvListing>", title, desc, start, start.AddMinutes(minutes), TimeSpan.FromMinutes(minutes));
        }

        /// <summary>
        /// The 65-character title makes nameShort keep its first 42 characters followed by three
        /// dots.
        /// </summary>
        private static readonly string film = "Film " + new string('x', 60);

        /// <summary>
        /// The feed has two titles and three episodes, because the Morning News repeats a day
        /// later. It has four timed listings and one untimed listing, which the counts show is not
        /// stored.
        /// </summary>
        private static readonly string feed = "<TvListings><Items>"
            + Listing("News", "Morning", day.AddHours(6), 60) + Listing(film, "Part 1", day.AddHours(20), 90)
            + Listing("News", "Evening", day.AddDays(1).AddHours(18), 30) + Listing("News", "Morning", day.AddDays(1).AddHours(6), 60)
            + "<TvListing><Title>Untimed</Title></TvListing></Items></TvListings>";

        public ImportTests()
        {
            Db.Reset();
            Db.Execute("INSERT INTO sr_users_hub (hub_name) VALUES ('North')");
            Db.Execute("INSERT INTO channel (name, hubID) VALUES ('One', 1), ('Two', 1)");
        }

        private static MultiInstance Settings(int readDays, params TvListingsInfo[] feeds)
        {
            MultiInstance settings = Db.Settings("A");
            settings.ReadDays = readDays;
            settings.TvListingsList.AddRange(feeds);
            return settings;
        }

        private static TvListingsInfo Feed(int channelId, string url)
        {
            return new TvListingsInfo(true, new Channel() { ID = channelId, Name = "Channel " + channelId }, url);
        }

        private static string ReadNow(FormMain form)
        {
            Ui.Get<RadPageView>(form, "tabControl").SelectedTab = Ui.Get<RadPageViewPage>(form, "tabPageRun");
            Ui.Get<RadButton>(form, "buttonReadNow").PerformClick();
            // The import runs on a worker; once it finishes, DoEvents lets its completion handler
            // write the status box before that box is read.
            Ui.WaitFor(() => !Ui.Get<BackgroundWorker>(form, "bgWorkerDatafeed").IsBusy);
            Application.DoEvents();
            return Ui.Get<TextBox>(form, "textBoxStatus").Text;
        }

        private static long[] Counts()
        {
            return new[] { "program", "program_episode", "program_schedule_master", "program_schedule" }.Select(t => (long)Db.Scalar("SELECT COUNT(*) FROM " + t)).ToArray();
        }

        [Fact]
        public void ReadNowImportsTwoDaysOnceAndAsksForTheDateRange()
        {
            using (FeedServer server = new FeedServer(new Dictionary<string, string>() { { "/one", feed } }))
            {
                Ui.Run(() =>
                {
                    using (Session session = new Session(Settings(3, Feed(1, server.Url + "one"))))
                    {
                        Assert.EndsWith("Feeds read successfully.", ReadNow(session.Instances[0]));
                        // With ReadDays 3 all four timed listings fall in range, giving 2
                        // programs, 3 episodes, 4 masters and 4 schedules.
                        Assert.Equal(new long[] { 2, 3, 4, 4 }, Counts());
                        // The day after tomorrow holds two of them: the evening and the morning
                        // News.
                        Assert.Equal(2L, Db.Scalar("SELECT COUNT(*) FROM program_schedule WHERE DATE(start) = @p0", day.AddDays(1).ToString("yyyy-MM-dd")));
                        Assert.Equal("Feeds read successfully.", Db.Scalar("SELECT message FROM agent_status"));
                        Assert.Equal(film.Substring(0, 42) + "...", Db.Scalar("SELECT nameShort FROM program WHERE name = @p0", film));
                        Assert.Equal("News", Db.Scalar("SELECT nameShort FROM program WHERE name = 'News'"));

                        // Reading the same feed again must add no rows.
                        ReadNow(session.Instances[0]);
                        Assert.Equal(new long[] { 2, 3, 4, 4 }, Counts());
                    }
                });
                // The request's range runs from today to today plus ReadDays, both written as
                // yyyy-MM-dd.
                Assert.Equal(string.Format("/one?StartTime={0:yyyy-MM-dd}&EndTime={1:yyyy-MM-dd}", DateTime.Today, DateTime.Today.AddDays(3)), server.Asked[0]);
            }
        }

        [Fact]
        public void BadFeedsAreLoggedAndSkipped()
        {
            // With channel 2 marked deleted, the first feed's channel is reported as not found.
            Db.Execute("UPDATE channel SET deleted = 1 WHERE id = 2");
            using (FeedServer server = new FeedServer(new Dictionary<string, string>() { { "/one", feed }, { "/text", "not xml" }, { "/other", "<Other/>" } }))
            {
                Ui.Run(() =>
                {
                    // Feeds in order: a deleted channel, an empty URL, XML of another shape, text
                    // that is not XML, and the good feed, which alone adds rows.
                    using (Session session = new Session(Settings(1, Feed(2, server.Url + "one"), Feed(1, ""), Feed(1, server.Url + "other"), Feed(1, server.Url + "text"), Feed(1, server.Url + "one"))))
                    {
                        string status = ReadNow(session.Instances[0]);
                        // The status ends with the non-XML error, prefixed by the instance name,
                        // even though the good feed after it succeeded.
                        Assert.EndsWith(string.Format("A: Error Loading XML File from Url '{0}text'", server.Url), status);
                        Assert.Equal(new long[] { 2, 3, 4, 4 }, Counts());
                        Assert.Contains("The Channel (ID:'2' Name:'Channel 2')  Was Not Found in the Database", session.Log);
                        Assert.Contains("Url for Channel 'Channel 1' is Empty", session.Log);
                        Assert.Contains(string.Format("Error Loading XML File from Url '{0}other'", server.Url), session.Log);
                    }
                });
                // There are three requests only, because the deleted channel and the empty URL are
                // skipped before any fetch.
                Assert.Equal(new[] { "/other", "/text", "/one" }, server.Asked);
            }
        }

        [Fact]
        public void GlobalChannelKeepsItsProgramsAndEpisodes()
        {
            // Channel 3 has no hub, and News exists before the import.
            Db.Execute("INSERT INTO channel (name) VALUES ('Global')");
            Db.Execute("INSERT INTO program (name, sourceID) VALUES ('News', 1)");
            string globalFeed = "<TvListings><Items>" + Listing("News", "Morning", day.AddHours(6), 60)
                + string.Format("<TvListing><Title>Weather</Title><StartTime>{0:s}</StartTime><EndTime>{1:s}</EndTime></TvListing>", day.AddHours(7), day.AddHours(8))
                + "</Items></TvListings>";
            using (FeedServer server = new FeedServer(new Dictionary<string, string>() { { "/global", globalFeed } }))
            {
                Ui.Run(() =>
                {
                    using (Session session = new Session(Settings(1, Feed(3, server.Url + "global"))))
                    {
                        Assert.EndsWith("Feeds read successfully.", ReadNow(session.Instances[0]));
                        // News is reused rather than added, so Weather is the only new program;
                        // its listing has no Desc, and its episode name is stored empty.
                        Assert.Equal(new long[] { 2, 2, 2, 2 }, Counts());
                        Assert.Equal("", Db.Scalar("SELECT E.name FROM program_episode E JOIN program P ON P.ID = E.programID WHERE P.name = 'Weather'"));
                    }
                });
            }
        }

        [Fact]
        public void ConnectionFailuresAtImportAreReported()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session(Settings(1)))
                {
                    FormMain form = session.Instances[0];
                    // Only the live instance's password changes, so the import fails to log in
                    // while Db still connects; the error reaches both the status box and
                    // agent_status.
                    form.GetInstance().MySQLPassword = "wrong";
                    Assert.Contains("Access denied", ReadNow(form));
                    Assert.Contains("Access denied", (string)Db.Scalar("SELECT message FROM agent_status"));

                    // A non-numeric port makes the connection fail another way; the status text
                    // from the instance prefix onward must also be in the log.
                    form.GetInstance().MySQLPort = "port";
                    string status = ReadNow(form);
                    Assert.DoesNotContain("Feeds read successfully.", status);
                    Assert.Contains(status.Substring(status.IndexOf("A: ")), session.Log);
                }
            });
        }

        [Fact]
        public void IntervalIsAtLeastFiveMinutesAndTheTimerImportsAtZero()
        {
            using (FeedServer server = new FeedServer(new Dictionary<string, string>() { { "/one", feed } }))
            {
                Ui.Run(() =>
                {
                    using (Session session = new Session(Settings(1, Feed(1, server.Url + "one"))))
                    {
                        FormMain form = session.Instances[0];
                        // Two minutes is raised to the five-minute floor, which shows as 0:05:00
                        // and counts down once a second.
                        Ui.Get<RadDateTimePicker>(form, "timeCheckTvListings").Value = DateTime.Today.AddMinutes(2);
                        Assert.Equal(TimeSpan.FromMinutes(5), form.GetInstance().UpdateInterval);
                        TextBox clock = Ui.Get<TextBox>(form, "textBoxClock");
                        Assert.Equal("0:05:00", clock.Text);
                        Ui.WaitFor(() => clock.Text == "0:04:59", 3);

                        // Setting the private countdown to one second makes the next tick reach
                        // zero and start an import.
                        typeof(FormMain).GetField("m_clockSeconds", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, 1);
                        // Four schedule rows show that this import finished.
                        Ui.WaitFor(() => Counts()[3] == 4);
                    }
                });
            }
        }
    }
}
