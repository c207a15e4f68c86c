namespace IBMSReader
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using BLSoft;
    using Telerik.WinControls.UI;

    /// <summary>
    /// The main window: one instance window (FormMain) for each saved instance.
    /// </summary>
    public partial class FormParent : RadForm
    {
        private const int WM_CLOSE = 0x0010;

        public FormParent()
        {
            InitializeComponent();
        }

        private void FormParent_Load(object sender, EventArgs e)
        {
            Globals.instances = XmlHelper.Deserialize<List<MultiInstance>>(Globals.instancesFile) ?? new List<MultiInstance>();
            if (Globals.instances.Count == 0)
                NewInstance();
            else
                foreach (MultiInstance instance in Globals.instances)
                    OpenInstance(instance, null);
        }

        private void OpenInstance(MultiInstance settings, string name)
        {
            FormMain form = new FormMain();
            form.Settings(settings);
            if (name != null)
                form.instance = name;
            form.MdiParent = this;
            form.Show();
        }

        private void NewInstance()
        {
            MultiInstance settings = new MultiInstance();
            Globals.instances.Add(settings);
            OpenInstance(settings, "Instance " + Globals.instances.Count);
        }

        private void newInstanceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewInstance();
        }

        /// <summary>
        /// Closing this window is application exit. WM_CLOSE arrives here before any instance
        /// window is asked to close, so none asks to be deleted, and each adds its settings back
        /// to the emptied list as it closes.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_CLOSE)
            {
                Globals.exit = true;
                Globals.instances.Clear();
            }
            base.WndProc(ref m);
        }

        private void FormParent_FormClosed(object sender, FormClosedEventArgs e)
        {
            XmlHelper.Serialize<List<MultiInstance>>(Globals.instances, Globals.instancesFile, true);
        }
    }
}
