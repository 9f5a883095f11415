// Stand-in for DevExpress XAF's layout control, written from its callers.
namespace DevExpress.ExpressApp.Win.Layout
{
    public class XafLayoutControl : XtraLayout.LayoutControl { }
}
