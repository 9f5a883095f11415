/*
 * Persistent link: BranderHyperlinkDetailItem shows the Caption and opens the Url on click.
 */
using DevExpress.Xpo;

namespace QuabeRa.Builder.Core.BusinessObjects
{
    public class StaticHyperlink : XPObject
    {
        public StaticHyperlink(Session session) : base(session) { }

        public string Caption { get; set; }
        public string Url { get; set; }
    }
}
