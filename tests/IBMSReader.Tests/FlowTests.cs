/*
 * Tests the Get DB Info button, which fetches database attributes from a Flow server at the typed
 * URL. A FlowServer on a free port returns the test database's location and name, and these
 * replace the instance's database name. A blank URL or an unanswered port each raise one message
 * box.
 */
namespace IBMSReader.Tests
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;
    using Xunit;

    public class FlowTests
    {
        private static List<string> GetDbInfo(FormMain form, string flowUrl)
        {
            Ui.Get<TextBox>(form, "textBoxFlowURL").Text = flowUrl;
            // Every message box is answered OK and its text is returned.
            return Ui.Answer(DialogResult.OK, () => Ui.Get<RadButton>(form, "radButtonGetDBInfo").PerformClick());
        }

        [Fact]
        public void GetDbInfoFillsTheDatabaseFromFlowAndTestsIt()
        {
            Db.Reset();
            int port = FeedServer.FreePort();
            using (new FlowServer.FlowServer(port, new Dictionary<string, string>() { { "DBLocation", Db.Server }, { "DBName", Db.Name } }))
            {
                Ui.Run(() =>
                {
                    MultiInstance settings = Db.Settings("A");
                    // The name starts out wrong so the checks prove that it came from the Flow
                    // answer.
                    settings.DatabaseName = "other";
                    using (Session session = new Session(settings))
                    {
                        FormMain form = session.Instances[0];
                        Assert.Equal(new[] { "Successful connection to database." }, GetDbInfo(form, "127.0.0.1:" + port + "/chameleon"));
                        Assert.Equal(Db.Name, Ui.Get<TextBox>(form, "textBoxMysqlDatabase").Text);
                        Assert.Equal(Db.Name, form.GetInstance().DatabaseName);
                    }
                });
            }
        }

        [Fact]
        public void GetDbInfoWithoutAnAnswerSaysSo()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    FormMain form = session.Instances[0];
                    Assert.Equal(new[] { "Please enter a Flow URL" }, GetDbInfo(form, ""));
                    // FreePort's port was just released, so nothing answers there and the request
                    // fails; the attempt is logged.
                    Assert.Equal(new[] { "Couldn't get attributes from that url" }, GetDbInfo(form, "127.0.0.1:" + FeedServer.FreePort()));
                    Assert.Contains("FlowConnect http://127.0.0.1:", session.Log);
                }
            });
        }
    }
}
