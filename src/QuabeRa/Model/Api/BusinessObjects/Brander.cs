/*
 * Persistent branding record: a skin name, a help file path, and the images, browsers and
 * hyperlinks that the detail items render.
 */
using DevExpress.Xpo;
using QuabeRa.Builder.Core.BusinessObjects;

namespace QuabeRa.Model.Api.BusinessObjects
{
    public class Brander : XPObject
    {
        public Brander(Session session) : base(session) { }

        public string SoftwareSkin { get; set; }
        public string HelpFilePath { get; set; }

        /// <summary>
        /// Each collection is loaded by XPO under its association name, given as a string.
        /// </summary>
        public XPCollection<StaticImage> StaticImages => GetCollection<StaticImage>("StaticImages");

        public XPCollection<Browser> Browser => GetCollection<Browser>("Browser");

        public XPCollection<StaticHyperlink> Hyperlinks => GetCollection<StaticHyperlink>("Hyperlinks");
    }
}
