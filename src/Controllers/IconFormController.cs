/*
 * Sets a custom window icon for the VBForum edition. Once the frame is assigned, the controller
 * subscribes to its TemplateChanged event. Each time the template changes, it loads Icon.ico from
 * the application's startup folder onto the template's form, provided that file exists.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using QuabeRa.Core.Builder;
using System.Drawing;
using System.IO;

namespace QuabeRa.Model.UI.Controllers
{
    public class IconFormController : WindowController
    {
        #region Controller Basics
        private System.ComponentModel.IContainer components;

        #region Constructors and Destructors
        public IconFormController()
            : base()
        {
            InitializeComponent();
            RegisterActions(components);
        }
        #endregion
        #endregion

        #region Custom Code
        #region Frame Load

        protected override void OnFrameAssigned()
        {
            base.OnFrameAssigned();
            this.Frame.TemplateChanged += new EventHandler(Frame_TemplateChanged);
            
        }
        void Frame_TemplateChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Every exception in this block is swallowed by the empty catch, whether the
                // template is not a Form or the icon file cannot be read, and the window then
                // keeps whatever icon it had.
                Form form = (Form)Frame.Template;
                if (SoftwareSingleton.SoftwareName == SoftwareSingleton.SoftwareNameType.VBForum)
                {
                    if (File.Exists(Application.StartupPath + @"\Icon.ico"))
                    {
                        form.Icon = new Icon(Application.StartupPath + @"\Icon.ico");
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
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
