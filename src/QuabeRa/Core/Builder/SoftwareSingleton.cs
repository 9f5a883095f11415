/*
 * Process-wide static state: the software name read at startup, plus the Software and Brander
 * records that ModelApplication.Setup loads. BuilderSetup and the detail items read it later, so
 * Setup must run first.
 */
using System.IO;
using DevExpress.ExpressApp;
using DevExpress.Xpo;
using QuabeRa.Builder.Core.BusinessObjects;
using QuabeRa.Model.Api.BusinessObjects;

namespace QuabeRa.Core.Builder
{
    public static class SoftwareSingleton
    {
        public enum SoftwareNameType { VBExpert, VBExpress, VBProfessional, VBPersonal, VBForum, VBPersonalITProfessional }

        public static SoftwareNameType SoftwareName { get; set; }
        public static Software Software { get; set; }
        public static Brander Brander { get; set; }

        // Object space over the XML database at filepath, made when missing
        public static ObjectSpace GetObjectSpace(string filepath)
        {
            ObjectSpace objectSpace = new ObjectSpace(new Session(filepath));
            // For a new database, the folder is created and the session committed so the store
            // exists at that path.
            if (!File.Exists(filepath))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(filepath));
                objectSpace.Session.CommitChanges();
            }
            return objectSpace;
        }
    }
}
