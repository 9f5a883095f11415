// Stand-in for DevExpress XtraEditors' message box, written from its callers: hands on to MessageBox.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
    }
}
