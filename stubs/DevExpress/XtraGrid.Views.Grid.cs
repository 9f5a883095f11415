// Stand-in for DevExpress XtraGrid's grid view, written from its callers.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView
    {
        private readonly GridControl grid;

        public GridView(GridControl grid)
        {
            this.grid = grid;
            grid.CellBeginEdit += new DataGridViewCellCancelEventHandler(grid_CellBeginEdit);
        }

        public event CancelEventHandler ShowingEditor;
        public int SelectedRowsCount => grid.SelectedRows.Count;
        /// <summary>
        /// With no current cell this gives -1, not GridControl.InvalidRowHandle as in XtraGrid.
        /// </summary>
        public int FocusedRowHandle => grid.CurrentCellAddress.Y;
        public object GetRow(int rowHandle) => rowHandle < 0 || rowHandle >= grid.Rows.Count ? null : grid.Rows[rowHandle].DataBoundItem;

        private void grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            ShowingEditor?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }
    }
}
