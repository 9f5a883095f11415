/*
 * Adds branded items to Software detail views when the VBForum edition runs. It adds one banner
 * when the Brander has any static images, one browser item per Browser entry, and one hyperlink
 * item per StaticHyperlink entry. OnActivated first stores the view in detailView. Each Set method
 * then builds a model node with its own ID, wraps it in the matching detail item for the current
 * object's type, and adds that item to the view. Other editions get no extra items.
 */
using System;
using System.ComponentModel;
using DevExpress.ExpressApp;
using QuabeRa.Builder.Core.BusinessObjects;
using DevExpress.ExpressApp.SystemModule;
using QuabeRa.Core.Builder;
using QuabeRa.Core.DetailItems;
using DevExpress.Xpo;

namespace QuabeRa.Model.Brander.UI.Controllers
{
    public class StaticDetailItemsViewController : ViewController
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
        /// <summary>
        /// Sets the same targets that the constructor sets again; they limit activation to Software
        /// detail views, which the DetailView cast in OnActivated relies on.
        /// </summary>
        private void InitializeComponent()
        {
            this.TargetObjectType = typeof(QuabeRa.Builder.Core.BusinessObjects.Software);
            this.TargetViewType = DevExpress.ExpressApp.ViewType.DetailView;
            this.TypeOfView = typeof(DevExpress.ExpressApp.DetailView);
        }
        #endregion


        #region Constructors and Destructors
        public StaticDetailItemsViewController()
            : base()
        {
            // The 'Actions' collection allows you to manage controller actions -- their appearance, functionality and availability.
            // For more details on how to use actions, refer to the following help topic: 'Managing Actions' http://www.devexpress.com/Help/?document=XafWin/CustomDocument2737.htm
            InitializeComponent();
            this.RegisterActions(components);
            this.TargetViewType = DevExpress.ExpressApp.ViewType.DetailView;
            this.TargetObjectType = typeof(QuabeRa.Builder.Core.BusinessObjects.Software);
        }
        #endregion

        #region Custom Code

        /// <summary>
        /// Assigned in OnActivated before any Set method runs; every Set method adds its item to
        /// this view.
        /// </summary>
        DetailView detailView;

        protected override void OnActivated()
        {
            base.OnActivated();
            if (SoftwareSingleton.SoftwareName == SoftwareSingleton.SoftwareNameType.VBForum)
            {
                detailView = (DetailView)View;
                // Banner
                if (SoftwareSingleton.Brander.StaticImages.Count > 0)
                {
                    // The banner is added once, however many images there are, so its fixed ID
                    // BannerItem stays unique within the view.
                    SetBanner(View.CurrentObject.GetType());
                }
                    // Browser
                if (SoftwareSingleton.Brander.Browser.Count > 0)
                {
                    foreach (Browser item in SoftwareSingleton.Brander.Browser)
                    {
                        SetBrowser(View.CurrentObject.GetType(), item);
                    }
                }

                // Hyperlinks
                if (SoftwareSingleton.Brander.Hyperlinks.Count > 0)
                {
                    foreach (StaticHyperlink item in SoftwareSingleton.Brander.Hyperlinks)
                    {
                        SetHyperlinks(View.CurrentObject.GetType(), item);
                    }
                }
            }
        }
        #region Set Banner
        private void SetBanner(Type type)
        {
            DictionaryNode node = new DictionaryNode("BranderBannerDetailItem");
            node.SetAttribute("ID", "BannerItem");
            detailView.AddItem(new BranderBannerDetailItem(type, node));
        }
        #endregion

        #region Set Hyperlinks
        private void SetHyperlinks(Type type, StaticHyperlink link)
        {
            DictionaryNode node = new DictionaryNode("BranderHyperlinkDetailItem");
            // The ID embeds the hyperlink's Oid, so each hyperlink item gets a distinct ID; an Oid
            // of 12 gives Hyperlink12.
            node.SetAttribute("ID", string.Format("Hyperlink{0}", link.Oid.ToString()));
            detailView.AddItem(new BranderHyperlinkDetailItem(type, node));
        }
        #endregion

        #region Set Browser
        private void SetBrowser(Type type, Browser browser)
        {
            DictionaryNode node = new DictionaryNode("BranderBrowserItem");
            // Uses the same scheme as the hyperlinks with a Browser prefix, so an Oid of 3 gives
            // Browser3.
            node.SetAttribute("ID", string.Format("Browser{0}", browser.Oid.ToString()));
            detailView.AddItem(new BranderBrowserDetailItem(type, node));
        }
        #endregion
        #endregion

    }
}
