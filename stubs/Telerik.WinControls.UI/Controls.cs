// Stand-in for the commercial Telerik.WinControls.UI control suite, which no registry here serves:
// the forms, buttons, pages, group boxes and time picker that the program uses, built on the plain
// Windows Forms controls with only the members that its forms call.
namespace Telerik.WinControls.UI
{
    using System;
    using System.Windows.Forms;

    public class RadForm : Form { }

    public class RadButton : Button { }

    public class RadGroupBox : GroupBox { }

    public class RadDateTimePicker : DateTimePicker { }

    public class RadPageViewPage : TabPage { }

    public class RadPageView : TabControl
    {
        public event EventHandler SelectedPageChanged;

        public RadPageViewPage SelectedPage
        {
            get { return SelectedTab as RadPageViewPage; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedPageChanged != null)
                SelectedPageChanged(this, e);
        }
    }
}
