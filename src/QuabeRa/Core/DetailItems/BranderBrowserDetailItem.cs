/*
 * Detail view item showing a 500×300 WebBrowser on one Browser record of the current Brander. The
 * record is picked once, in the constructor, by matching the item's Id: Id "Browser7" selects the
 * Browser with Oid 7.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Editors;
using QuabeRa.Builder.Core.BusinessObjects;
using QuabeRa.Core.Builder;

namespace QuabeRa.Core.DetailItems
{
    // A web browser on the Url of the Brander's Browser whose "Browser" + Oid is the item's ID
    public class BranderBrowserDetailItem : DetailViewItem
    {
        private readonly Browser browser;

        #region Constructors and Destructors
        public BranderBrowserDetailItem(Type objectType, DictionaryNode info) : base(objectType, info)
        {
            // First throws when no record matches, so building the item fails for an Id with no
            // matching Browser.
            browser = SoftwareSingleton.Brander.Browser.First(item => "Browser" + item.Oid == Id);
        }
        #endregion

        #region Custom Code
        protected override Control CreateControlCore()
        {
            WebBrowser webBrowser = new WebBrowser();
            webBrowser.Size = new System.Drawing.Size(500, 300);
            // The Uri constructor throws on a null or relative Url.
            webBrowser.Url = new Uri(browser.Url);
            return webBrowser;
        }
        #endregion
    }
}
