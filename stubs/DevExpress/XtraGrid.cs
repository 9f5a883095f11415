// Stand-in for DevExpress XtraGrid's grid control, written from its callers: a DataGridView.
using System.Windows.Forms;

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        public GridControl()
        {
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            MultiSelect = false;
            Width = 500;
        }
    }
}
