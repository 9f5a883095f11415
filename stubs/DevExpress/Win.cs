// Stand-in for DevExpress XAF's WinForms application, written from its callers.
using System.Windows.Forms;

namespace DevExpress.ExpressApp.Win
{
    public class WinApplication : XafApplication
    {
        public void Start() => Application.Run((Form)ShowMainWindow().Template);
    }
}
