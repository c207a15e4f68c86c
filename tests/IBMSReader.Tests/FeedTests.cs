/*
 * Drives the listing-feed grid on an instance's Channels tab. Each test rebuilds a database with
 * hub North holding channel One and a channel Two with no hub. It adds feeds through the add
 * dialog, then edits or removes grid rows, and checks that the grid, the instance's TvListingsList
 * and the saved instances file agree.
 */
namespace IBMSReader.Tests
{
    using System.Linq;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;
    using Xunit;

    public class FeedTests
    {
        /// <summary>
        /// xUnit makes a new object per test, so each test gets these rows afresh; One gets hub ID
        /// 1 because North is the first hub inserted.
        /// </summary>
        public FeedTests()
        {
            Db.Reset();
            Db.Execute("INSERT INTO sr_users_hub (hub_name) VALUES ('North')");
            Db.Execute("INSERT INTO channel (name, hubID) VALUES ('One', 1), ('Two', NULL)");
        }

        /// <summary>
        /// Answers the add dialog with the channel at index channel of its list and the URL.
        /// </summary>
        private static System.Collections.Generic.List<string> AddFeed(FormMain form, int channel, string url, bool cancelAfter = false)
        {
            return Ui.Modal(f =>
            {
                // The add dialog is filled and OK is pressed; if the entry is refused the dialog
                // stays visible, and cancelAfter cancels it so the click can return. Any other
                // modal, such as a message box, is answered OK.
                if (f is FormAddScheduleFeed)
                {
                    Ui.Get<ComboBox>(f, "comboBoxChannel").SelectedIndex = channel;
                    Ui.Get<TextBox>(f, "textBoxURL").Text = url;
                    Ui.Get<RadButton>(f, "buttonOK").PerformClick();
                    if (cancelAfter && f.Visible)
                        f.DialogResult = DialogResult.Cancel;
                }
                else
                    f.DialogResult = DialogResult.OK;
            }, () => Ui.Get<RadButton>(form, "btnAddTvListingFeed").PerformClick());
        }

        private static FormMain OpenChannels(Session session)
        {
            FormMain form = session.Instances[0];
            Ui.Get<RadPageView>(form, "tabControl").SelectedTab = Ui.Get<RadPageViewPage>(form, "tabPageChannels");
            return form;
        }

        [Fact]
        public void AddEditAndRemoveFeeds()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session(Db.Settings("A")))
                {
                    FormMain form = OpenChannels(session);
                    DataGridView grid = Ui.Get<RadGridView>(form, "radGridViewFeeds");
                    AddFeed(form, 1, "http://feeds/two");
                    AddFeed(form, 0, "http://feeds/one");
                    // Rows keep the order they were added in; a channel with no hub is labelled
                    // Global and one with a hub by its hub name, so index 1 of the dialog's list
                    // is Two.
                    Assert.Equal(new[] { "Global:Two", "North:One" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
                    // Adding a feed already writes the instances file, which holds one instance.
                    Assert.Equal(new[] { "http://feeds/two", "http://feeds/one" }, session.Saved.Single().TvListingsList.Select(f => f.Url));

                    // The user unticks the first row, picks channel One and types a URL.
                    grid.Rows[0].Cells[0].Value = false;
                    grid.Rows[0].Cells[1].Value = "One";
                    grid.CurrentCell = grid.Rows[0].Cells[2];
                    grid.BeginEdit(true);
                    // The padding is typed on purpose: both the feed and the cell end up with the
                    // trimmed URL.
                    grid.EditingControl.Text = "  http://feeds/new  ";
                    grid.EndEdit();
                    TvListingsInfo edited = form.GetInstance().TvListingsList[0];
                    Assert.Equal(new object[] { false, "One", "http://feeds/new" }, new object[] { edited.Enabled, edited.Channel.Name, edited.Url });
                    Assert.Equal("http://feeds/new", grid.Rows[0].Cells[2].Value);

                    grid.CurrentCell = grid.Rows[1].Cells[2];
                    // The current cell puts row 1 up for removal; answering No must keep both
                    // rows.
                    var texts = Ui.Answer(DialogResult.No, () => Ui.Get<RadButton>(form, "btnRemove").PerformClick());
                    Assert.Equal(new[] { "Delete Selected URL. Are You Sure?" }, texts);
                    Assert.Equal(2, grid.Rows.Count);
                    Ui.Answer(DialogResult.Yes, () => Ui.Get<RadButton>(form, "btnRemove").PerformClick());
                    Assert.Equal(1, grid.Rows.Count);
                    Assert.Equal(new[] { "http://feeds/new" }, form.GetInstance().TvListingsList.Select(f => f.Url));
                    Assert.Equal(new[] { "http://feeds/new" }, session.Saved.Single().TvListingsList.Select(f => f.Url));
                }
            });
        }

        [Fact]
        public void OkWithNoUrlKeepsTheDialogOpen()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session(Db.Settings("A")))
                {
                    FormMain form = OpenChannels(session);
                    Assert.Equal(new[] { "Please enter a feed URL." }, AddFeed(form, 0, " ", true));
                    Assert.Empty(form.GetInstance().TvListingsList);
                }
            });
        }
    }
}
