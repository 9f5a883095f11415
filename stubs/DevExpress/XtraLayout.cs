// Stand-in for DevExpress XtraLayout, written from its callers: items one below the other;
// while EnableCustomizationForm, a right-click opens a form to hide and show them.
using System.Windows.Forms;

namespace DevExpress.XtraLayout
{
    public class LayoutControl : FlowLayoutPanel
    {
        public LayoutControl()
        {
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoScroll = true;
            MouseUp += new MouseEventHandler(LayoutControl_MouseUp);
        }

        public bool EnableCustomizationForm { get; set; } = true;

        private void LayoutControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || !EnableCustomizationForm)
                return;
            CheckedListBox items = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (Control control in Controls)
                items.Items.Add(control.GetType().Name + " " + control.Text, control.Visible);
            items.ItemCheck += new ItemCheckEventHandler(items_ItemCheck);
            Form form = new Form { Text = "Customization" };
            form.Controls.Add(items);
            form.Show();
        }

        private void items_ItemCheck(object sender, ItemCheckEventArgs e) => Controls[e.Index].Visible = e.NewValue == CheckState.Checked;
    }
}
