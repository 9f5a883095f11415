/*
 * Adds a Create Setup action to Software detail views that builds an installation for the shown
 * Software object through BuilderSetup.
 */
using System;
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.XtraEditors;
using QuabeRa.Builder.Core.BusinessObjects;
using QuabeRa.Core.Builder;

namespace QuabeRa.Model.UI.Controllers { 
   public class BuildSoftwareController : ViewController
   {
        #region Controller Basics
        private System.ComponentModel.IContainer components;
        private DevExpress.ExpressApp.Actions.SimpleAction SetupBuildAction;
        public BuildSoftwareController()
        {
               InitializeComponent();
            RegisterActions(components);
        }
        #region Custom Code

        private void SetupBuildAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            // Both the action and the controller target Software detail views, so the current
            // object is a Software whenever this runs.
            Software obj = (Software)e.CurrentObject;
            try
            {
                BuilderSetup setup = new BuilderSetup(obj);
                setup.BuildSetup();
                GC.Collect();
            }
            catch (Exception err)
            {
                // Any failure while constructing or running the build is shown with its full
                // exception text, stack trace included, and is not passed on.
                XtraMessageBox.Show(err.ToString(), "Error Building Installation");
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SetupBuildAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            // 
            // SetupBuildAction
            // 
            this.SetupBuildAction.Caption = "Create Setup";
            this.SetupBuildAction.Id = "SetupBuildAction";
            this.SetupBuildAction.ImageName = "TigerBuild";
            this.SetupBuildAction.Tag = null;
            this.SetupBuildAction.TargetObjectType = typeof(QuabeRa.Builder.Core.BusinessObjects.Software);
            this.SetupBuildAction.TargetViewType = DevExpress.ExpressApp.ViewType.DetailView;
            this.SetupBuildAction.ToolTip = "Create software installation.";
            this.SetupBuildAction.TypeOfView = typeof(DevExpress.ExpressApp.DetailView);
            this.SetupBuildAction.Execute += new DevExpress.ExpressApp.Actions.SimpleActionExecuteEventHandler(this.SetupBuildAction_Execute);
            this.TargetObjectType = typeof(QuabeRa.Builder.Core.BusinessObjects.Software);
            this.TargetViewType = DevExpress.ExpressApp.ViewType.DetailView;
            this.TypeOfView = typeof(DevExpress.ExpressApp.DetailView);
        }
        #endregion
   }

}
