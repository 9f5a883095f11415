/*
 * Adds a Help toolbar action to detail views that opens help in Internet Explorer. For the VBForum
 * edition the target is the help path from the shared Brander settings, and nothing opens when
 * Brander is null or that path is empty. Any other edition opens a fixed help address.
 */
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using System.Diagnostics;
using QuabeRa.Core.Builder;

namespace QuabeRa.Model.UI.Controller
{
    public class HelpFileController : ViewController
    {
        #region Controller Basics
        private DevExpress.ExpressApp.Actions.SimpleAction HelpAction;
        private System.ComponentModel.IContainer components;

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
        /// <summary>
        /// Builds the action inside the components container, so Dispose releases it together with
        /// the controller.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.HelpAction = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);

            // 
            // HelpAction
            // 
            this.HelpAction.Caption = "Help";
            this.HelpAction.Id = "HelpAction";
            this.HelpAction.ImageName = "TigerHelp";
            this.HelpAction.Tag = null;
            this.HelpAction.TargetViewType = ViewType.DetailView;
            this.HelpAction.ToolTip = "Opens help documentation.";
            this.HelpAction.TypeOfView = typeof(DevExpress.ExpressApp.DetailView);
            this.HelpAction.Execute += new SimpleActionExecuteEventHandler(this.HelpAction_Execute);
        }

        #endregion

        #region Constructors and Destructors
        public HelpFileController()
            : base()
        {
            // The 'Actions' collection allows you to manage controller actions -- their appearance, functionality and availability.
            // For more details on how to use actions, refer to the following help topic: 'Managing Actions' http://www.devexpress.com/Help/?document=XafWin/CustomDocument2737.htm
            InitializeComponent();
            // Registers the action built above; without this call the controller would expose no
            // Help action.
            this.RegisterActions(components);
        }
        #endregion

        #region Custom Code
        private void HelpAction_Execute(object sender, SimpleActionExecuteEventArgs e)
        {
            if (SoftwareSingleton.SoftwareName == SoftwareSingleton.SoftwareNameType.VBForum)
            {
                if (SoftwareSingleton.Brander != null && !string.IsNullOrEmpty(SoftwareSingleton.Brander.HelpFilePath))
                    {
                        // Process.Start hands the help path to the browser as its command-line
                        // argument.
                        Process.Start("IExplore.exe", SoftwareSingleton.Brander.HelpFilePath);
                    }
            }
            else
            {
                Process.Start("IExplore.exe", "http://help.example/vbforum/");
            }
        }

        #endregion
  
    }
}
