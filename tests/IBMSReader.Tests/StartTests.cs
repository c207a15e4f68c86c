/*
 * Tests the parent window's instance handling. It starts one child window per saved instance, or
 * one titled Instance 1 when nothing is saved, and the first menu item adds the next numbered
 * instance. Closing a child asks first and drops it on Yes, while closing the parent saves every
 * instance without a question.
 */
namespace IBMSReader.Tests
{
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class StartTests
    {
        [Fact]
        public void StartsOneWindowPerSavedInstanceOrOneDefault()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                    Assert.Equal(new[] { "Instance 1" }, session.Instances.Select(f => f.Text));
                // Window order is not relied on, so the titles are sorted before comparing.
                using (Session session = new Session(new MultiInstance() { InstanceName = "A" }, new MultiInstance() { InstanceName = "B" }))
                    Assert.Equal(new[] { "A", "B" }, session.Instances.Select(f => f.Text).OrderBy(t => t));
            });
        }

        [Fact]
        public void NewInstanceOpensANamedDefaultInstance()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session())
                {
                    ((ToolStripMenuItem)session.Main.MainMenuStrip.Items[0]).PerformClick();
                    // The first menu item added Instance 2, which is also appended to
                    // Globals.instances.
                    Assert.Equal(new[] { "Instance 1", "Instance 2" }, session.Instances.Select(f => f.Text).OrderBy(t => t));
                    Assert.Equal("Instance 2", Globals.instances[1].InstanceName);
                }
            });
        }

        [Fact]
        public void ClosingAnInstanceAsksAndYesDropsIt()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session(new MultiInstance() { InstanceName = "A" }, new MultiInstance() { InstanceName = "B" }))
                {
                    FormMain a = session.Instances.First(f => f.Text == "A");
                    // Answering No cancels the close, so the form must not be disposed.
                    var texts = Ui.Answer(DialogResult.No, () => a.Close());
                    Assert.Equal(new[] { "Are you sure you want to delete this instance?" }, texts);
                    Assert.False(a.IsDisposed);

                    Ui.Answer(DialogResult.Yes, () => a.Close());
                    Assert.Equal(new[] { "B" }, session.Instances.Select(f => f.Text));
                    // Closing the parent writes the instances file, which now holds B alone.
                    session.Main.Close();
                    Assert.Equal(new[] { "B" }, session.Saved.Select(i => i.InstanceName));
                }
            });
        }

        [Fact]
        public void ExitSavesEveryInstanceWithoutAsking()
        {
            Ui.Run(() =>
            {
                using (Session session = new Session(new MultiInstance() { InstanceName = "A" }, new MultiInstance() { InstanceName = "B" }))
                {
                    // Any message box would be answered No; none appears, and the parent still
                    // closes and saves both instances.
                    var texts = Ui.Answer(DialogResult.No, () => session.Main.Close());
                    Assert.Empty(texts);
                    Assert.True(session.Main.IsDisposed);
                    Assert.Equal(new[] { "A", "B" }, session.Saved.Select(i => i.InstanceName).OrderBy(n => n));
                }
            });
        }
    }
}
