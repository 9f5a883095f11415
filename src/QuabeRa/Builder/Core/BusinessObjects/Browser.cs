/*
 * Persistent object holding a Url that BranderBrowserDetailItem shows in a web browser.
 */
using DevExpress.Xpo;

namespace QuabeRa.Builder.Core.BusinessObjects
{
    public class Browser : XPObject
    {
        public Browser(Session session) : base(session) { }

        public string Url { get; set; }
    }
}
