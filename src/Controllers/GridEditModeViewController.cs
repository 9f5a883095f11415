/*
 * Turns nested list views of BO objects into in-place editable grids in which only rows for
 * objects not yet saved can be edited. On activation the controller subscribes to two view events.
 * Before controls exist it switches a grid editor to editable mode, and after they exist it hooks
 * the grid's ShowingEditor event, which cancels the cell editor for rows whose object is already
 * persisted. Non-grid list editors are left untouched.
 */
using System;
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Win.Editors;
using QuabeRa.Builder.Core.BusinessObjects;
using DevExpress.Xpo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace QuabeRa.Model.UI.Controllers
{
    public class GridEditModeViewController : ViewController
    {
        #region Controller Basics
        private System.ComponentModel.IContainer components;
        public GridEditModeViewController()
            : base()
        {
            InitializeComponent();
            RegisterActions(components);
            TargetViewType = ViewType.ListView;
            TargetObjectType = typeof(QuabeRa.Builder.Core.BusinessObjects.BO);
            TargetViewNesting = Nesting.Nested;
        }

        #region Overrides

        protected override void OnActivated()
        {
            base.OnActivated();
            View.ControlsCreating += new EventHandler(View_ControlsCreating);
            View.ControlsCreated += new EventHandler(View_ControlsCreated);
        }

        protected override void OnDeactivated()
        {
            // Detaching with a new delegate works because delegates for the same method and target
            // compare equal, so both handlers added in OnActivated are removed.
            View.ControlsCreating -= new EventHandler(View_ControlsCreating);
            View.ControlsCreated -= new EventHandler(View_ControlsCreated);
            base.OnDeactivated();
        }

        #endregion

        #region Event Handlers

        private void View_ControlsCreated(object sender, EventArgs e)
        {
            if (((ListView)View).Editor is GridListEditor)
            {
                GridListEditor listEditor = ((ListView)View).Editor as GridListEditor;
                if (listEditor != null)
                {
                    GridView gridView = listEditor.GridView;
                    gridView.ShowingEditor += new CancelEventHandler(gridView_ShowingEditor);
                }
            }
        }

        private void View_ControlsCreating(object sender, EventArgs e)
        {
            // Runs before View_ControlsCreated, so the editor is already editable by the time the
            // ShowingEditor hook is added.
            if (((ListView)View).Editor is GridListEditor)
            {
                GridListEditor listEditor = ((ListView)View).Editor as GridListEditor;
                if (listEditor != null)
                    listEditor.EditMode = EditMode.Editable;
            }
        }

        #endregion



        #endregion

        #region GridView EditMode

        void gridView_ShowingEditor(object sender, CancelEventArgs e)
        {
            GridView gridView = sender as GridView;
            // With no selected row the handler returns early and leaves editing allowed.
            if (gridView.SelectedRowsCount == 0)
            {
                return;
            }
            BO obj = gridView.GetRow(gridView.FocusedRowHandle) as BO;
            // Cancels editing when the focused row's object already exists in its session; a new
            // unsaved BO, or a row that is not a BO at all, can still be edited.
            if (obj != null && !obj.Session.IsNewObject(obj))
            {
                e.Cancel = true;
            }
        }


        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
