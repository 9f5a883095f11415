/*
 * Persistent software record: a name, chart, report and security flags, and its BO objects.
 */
using DevExpress.Xpo;

namespace QuabeRa.Builder.Core.BusinessObjects
{
    public class Software : XPObject
    {
        public Software(Session session) : base(session) { }

        public string Name { get; set; }
        public bool Charts { get; set; }
        public bool Reports { get; set; }
        public bool Security { get; set; }

        /// <summary>
        /// Loaded by XPO under the association name "BOs".
        /// </summary>
        public XPCollection<BO> BOs => GetCollection<BO>("BOs");
    }
}
