/*
 * Persistent object holding only a Name; Software.BOs lists these.
 */
using DevExpress.Xpo;

namespace QuabeRa.Builder.Core.BusinessObjects
{
    public class BO : XPObject
    {
        public BO(Session session) : base(session) { }

        public string Name { get; set; }
    }
}
