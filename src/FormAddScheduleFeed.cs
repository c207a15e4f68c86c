namespace IBMSReader
{
    using System;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;

    /// <summary>
    /// Asks for a channel of channelList and a feed URL; OK gives them in channel and URL.
    /// </summary>
    public partial class FormAddScheduleFeed : RadForm
    {
        public Channels channelList = new Channels();
        public Channel channel;
        public string URL;

        public FormAddScheduleFeed()
        {
            InitializeComponent();
        }

        private void FormAddScheduleFeed_Load(object sender, EventArgs e)
        {
            // Items go in channelList order, so the combo's SelectedIndex indexes channelList
            // directly. Sorting the combo would pick the wrong channel.
            foreach (Channel item in channelList)
                comboBoxChannel.Items.Add(string.Format("{0}:{1}", item.ContentGroup, item.Name));
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (comboBoxChannel.SelectedIndex < 0)
            {
                MessageBox.Show("Please choose a channel.");
                return;
            }
            // A whitespace-only URL counts as empty. Leaving DialogResult unset keeps the dialog
            // open.
            if (textBoxURL.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please enter a feed URL.");
                return;
            }
            channel = channelList[comboBoxChannel.SelectedIndex];
            URL = textBoxURL.Text.Trim();
            DialogResult = DialogResult.OK;
        }
    }
}
