/*
 * Prunes and renames navigation bar entries according to the current Software's feature flags. It
 * extends the standard navigation controller. After the base class fills ShowNavigationItemAction,
 * OnItemsInitialized walks each group's child items, removing those whose features are switched
 * off, and only then calls the base handling. Only second-level items are inspected, so top-level
 * groups are never removed, even when left empty.
 */
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.SystemModule;
using QuabeRa.Core.Builder;

namespace QuabeRa.Model.UI.Controllers
{
    public class RemoveNavigationItemController : ShowNavigationItemController
    {
        #region Controller Basics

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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        #region Constructors and Destructors
        public RemoveNavigationItemController()
            : base()
        {
            InitializeComponent();
            RegisterActions(components);
        }
        #endregion

        #region Custom Code

        protected override void OnActivated()
        {
            // BeginUpdate and EndUpdate wrap the base activation, so the item changes made during
            // it are applied as one batch.
            ShowNavigationItemAction.BeginUpdate();
            base.OnActivated();
            ShowNavigationItemAction.EndUpdate();
        }

        protected override void OnItemsInitialized()
        {
            // Both loops run from the last index down, so RemoveAt(j) only shifts items already
            // visited. For a group holding Charts, Reports and Users, with Charts and Security off
            // and Reports on, j=2 removes Users, j=1 keeps Reports, and j=0 removes Charts.
            for (int i = this.ShowNavigationItemAction.Items.Count - 1; i >= 0; i--)
            {
                for (int j = this.ShowNavigationItemAction.Items[i].Items.Count - 1; j >= 0; j--)
                {
                    // Scheduler is removed unconditionally, while Roles, Users and My Details all
                    // depend on the single Security flag.
                    if (ShowNavigationItemAction.Items[i].Items[j].Caption == "Scheduler")
                    {
                        this.ShowNavigationItemAction.Items[i].Items.RemoveAt(j);
                    }
                    else if (ShowNavigationItemAction.Items[i].Items[j].Caption == "Charts")
                    {
                        if (!SoftwareSingleton.Software.Charts)
                            this.ShowNavigationItemAction.Items[i].Items.RemoveAt(j);
                    }
                    else if (ShowNavigationItemAction.Items[i].Items[j].Caption == "Reports")
                    {
                        if (!SoftwareSingleton.Software.Reports)
                            this.ShowNavigationItemAction.Items[i].Items.RemoveAt(j);
                    }
                    else if (ShowNavigationItemAction.Items[i].Items[j].Caption == "Roles")
                    {
                        if (!SoftwareSingleton.Software.Security)
                            this.ShowNavigationItemAction.Items[i].Items.RemoveAt(j);
                    }
                    else if (ShowNavigationItemAction.Items[i].Items[j].Caption == "Users")
                    {
                        if (!SoftwareSingleton.Software.Security)
                            this.ShowNavigationItemAction.Items[i].Items.RemoveAt(j);
                    }
                    else if (ShowNavigationItemAction.Items[i].Items[j].Caption == "My Details")
                    {
                        if (!SoftwareSingleton.Software.Security)
                            this.ShowNavigationItemAction.Items[i].Items.RemoveAt(j);
                    }
                    else if (ShowNavigationItemAction.Items[i].Items[j].Caption == "Software Projects")
                    {
                        // Only the caption changes; the item itself stays in place.
                        this.ShowNavigationItemAction.Items[i].Items[j].Caption = "Software Model";
                    }
                }
            }
            base.OnItemsInitialized();
        }

        #endregion
    }
}
