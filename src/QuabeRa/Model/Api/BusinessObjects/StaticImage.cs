using DevExpress.Xpo;

namespace QuabeRa.Model.Api.BusinessObjects
{
    /// <summary>
    /// Persistent image path that BranderBannerDetailItem loads into a picture box.
    /// </summary>
    public class StaticImage : XPObject
    {
        public StaticImage(Session session) : base(session) { }

        public string ImagePath { get; set; }
    }
}
