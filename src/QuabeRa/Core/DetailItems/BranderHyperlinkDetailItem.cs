/*
 * Detail view item showing a link label captioned from one StaticHyperlink of the current Brander;
 * a click opens its Url in Internet Explorer. The record is chosen once, in the constructor: Id
 * "Hyperlink3" selects the hyperlink with Oid 3.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Editors;
using QuabeRa.Builder.Core.BusinessObjects;
using QuabeRa.Core.Builder;

namespace QuabeRa.Core.DetailItems
{
    // A link to the Brander's StaticHyperlink whose "Hyperlink" + Oid is the item's ID
    public class BranderHyperlinkDetailItem : DetailViewItem
    {
        private readonly StaticHyperlink hyperlink;

        #region Constructors and Destructors
        public BranderHyperlinkDetailItem(Type objectType, DictionaryNode info) : base(objectType, info)
        {
            // First throws when no Oid matches, so construction fails for such an Id.
            hyperlink = SoftwareSingleton.Brander.Hyperlinks.First(item => "Hyperlink" + item.Oid == Id);
        }
        #endregion

        #region Custom Code
        protected override Control CreateControlCore()
        {
            LinkLabel link = new LinkLabel();
            link.AutoSize = true;
            link.Text = hyperlink.Caption;
            link.LinkClicked += new LinkLabelLinkClickedEventHandler(link_LinkClicked);
            return link;
        }

        private void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The Url is passed as the command-line argument to IExplore.exe; Process.Start throws
            // if that program cannot be started.
            Process.Start("IExplore.exe", hyperlink.Url);
        }
        #endregion
    }
}
