/*
 * Replaces the Software list view in navigation with an editable detail view of a stored Software
 * object. Once the frame is assigned, the controller hooks the frame's navigation controller. When
 * the chosen navigation item points at the Software list view, the handler creates a fresh object
 * space, loads a Software object, builds the edition-specific detail view named by
 * DetailViewFactory and hands it to the navigation action in place of the list.
 */
using System;
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.SystemModule;
using QuabeRa.Builder.Core.BusinessObjects;
using QuabeRa.Model.UI.Factory;

namespace QuabeRa.Model.UI.Controllers
{
    public class SoftwareDetailViewController : ViewController
    {
        #region Controller Basics

        private System.ComponentModel.IContainer components;

        #region Constructors and Destructors
        public SoftwareDetailViewController()
            : base()
        {
            InitializeComponent();
            RegisterActions(components);

            TargetObjectType = typeof(Software);
        }
        #endregion
        #endregion

        #region Frame Load

        protected override void OnFrameAssigned()
        {
            base.OnFrameAssigned();
            // Attach to the event, if a controller gets an application frame.
            ShowNavigationItemController controller = Frame.GetController<ShowNavigationItemController>();
            // The frame may carry no navigation controller, in which case navigation keeps its
            // standard behaviour.
            if (controller != null)
                controller.CustomShowNavigationItem += new EventHandler<CustomShowNavigationItemEventArgs>(SoftwareDetailViewController_CustomShowNavigationItem);
        }

        #endregion

        #region Navigation

        void SoftwareDetailViewController_CustomShowNavigationItem(object sender, CustomShowNavigationItemEventArgs e)
        {
            // Compares the navigation item's ViewID attribute with the list view ID the
            // application registers for Software; any other item keeps the standard handling.
            if (e.ActionArguments.SelectedChoiceActionItem.Info.GetAttributeValue("ViewID") ==
                Application.FindListViewId(typeof(Software)))
            {
                ObjectSpace os = Application.CreateObjectSpace();

                // A null criteria matches any Software, so this takes whichever one the session
                // finds first, or null when none is stored.
                Software software = os.Session.FindObject<Software>(null);

                DetailView view = Application.CreateDetailView(os, DetailViewFactory.GetSoftwareViewID(), true, software);
                e.ActionArguments.ShowViewParameters.CreatedView = view;
                CustomizeShowViewParameters(e.ActionArguments.ShowViewParameters);

                // Prevent the base CustomShowNavigationItem handler from being called.
                e.Handled = true;
            }
        }
        protected virtual void CustomizeShowViewParameters(DevExpress.ExpressApp.ShowViewParameters parameters)
        {
            // The view opens in the current application window and starts in edit mode; a subclass
            // can change these settings by overriding this method.
            parameters.Context = TemplateContext.ApplicationWindow;
            parameters.TargetWindow = TargetWindow.Current;
            ((DetailView)parameters.CreatedView).ViewEditMode = DevExpress.ExpressApp.Editors.ViewEditMode.Edit;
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
