// Stand-in for DevExpress XAF's grid list editor, written from its callers.
using System.Collections;
using System.Windows.Forms;
using DevExpress.ExpressApp.Editors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.ExpressApp.Win.Editors
{
    public class GridListEditor : ListEditor
    {
        public EditMode EditMode { get; set; }
        public GridView GridView { get; private set; }
        public override object FocusedObject => GridView.GetRow(GridView.FocusedRowHandle);

        public override Control CreateControls(IList dataSource)
        {
            GridControl grid = new GridControl { DataSource = dataSource };
            grid.ReadOnly = EditMode != EditMode.Editable;
            grid.AllowUserToAddRows = !grid.ReadOnly;
            grid.CellDoubleClick += new DataGridViewCellEventHandler(grid_CellDoubleClick);
            GridView = new GridView(grid);
            return grid;
        }

        /// <summary>
        /// Only a double-click raises ProcessSelectedItem here. XAF's grid editor also does so on
        /// Enter.
        /// </summary>
        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (FocusedObject != null)
                OnProcessSelectedItem();
        }
    }
}
