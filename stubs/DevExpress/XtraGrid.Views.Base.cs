// Stand-in for DevExpress XtraGrid's edit modes, written from its callers.
namespace DevExpress.XtraGrid.Views.Base
{
    public enum EditMode { Default, Editable }
}
