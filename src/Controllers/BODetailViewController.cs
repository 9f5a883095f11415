/*
 * Makes list views of BO objects open the detail view that DetailViewFactory picks for the current
 * edition, in place of the default detail view.
 */
using System.ComponentModel;
using DevExpress.ExpressApp;
using QuabeRa.Builder.Core.BusinessObjects;
using QuabeRa.Model.UI.Factory;

namespace QuabeRa.Model.UI.Controllers
{
    public class BODetailViewController : ViewController
    {
        #region Controller Basics
        private System.ComponentModel.IContainer components;
        public BODetailViewController()
            : base()
        {
            InitializeComponent();
            RegisterActions(components);
            // Limiting activation to list views of BO is what lets OnActivated cast View to
            // ListView without a check.
            TargetViewType = ViewType.ListView;
            TargetObjectType = typeof(BO);
        }
        #endregion

        protected override void OnActivated()
        {
            base.OnActivated();
            ((ListView)View).DetailViewId = DetailViewFactory.GetBOViewID();
        }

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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
