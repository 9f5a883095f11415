/*
 * Turns off the layout customization form on detail views, so their layout control offers no
 * customization form at run time. The handler is attached on activation and removed on
 * deactivation.
 */
using System;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Win.Layout;

using DevExpress.XtraLayout;

namespace QuabeRa.Model.UI.Controllers
{
    public class LayoutCustomizationController : ViewController
    {
        #region Controller Basics

        private System.ComponentModel.IContainer components;

        #region Constructors and Destructors
        public LayoutCustomizationController()
            : base()
        {
            InitializeComponent();
            RegisterActions(components);
        }
        #endregion

        #region Overrides

        protected override void OnActivated()
        {
            base.OnActivated();
            View.ControlsCreated += new EventHandler(View_ControlsCreated);
        }

        protected override void OnDeactivated()
        {
            View.ControlsCreated -= new EventHandler(View_ControlsCreated);
            base.OnDeactivated();
        }

        #endregion

        private void View_ControlsCreated(object sender, EventArgs e)
        {
            // The check compares exact types, so views of a class derived from DetailView are
            // skipped, and so are list views.
            if (View.GetType() != typeof(DetailView))
            {
                return;
            }

            // The cast assumes a DetailView's control is an XafLayoutControl; any other control
            // type throws here.
            XafLayoutControl layoutControl = (XafLayoutControl)(((DetailView)View).Control);
            
            layoutControl.EnableCustomizationForm = false;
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
