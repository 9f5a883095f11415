/*
 * Builds an installation folder for one Software record: the program folder's files go into
 * Setup/TSbuilder_<Oid>, plus a ClientConfiguration.xml with that Oid and the current
 * SoftwareSingleton.SoftwareName. For Oid 5 the folder is Setup/TSbuilder_5.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using QuabeRa.Builder.Core.BusinessObjects;
using QuabeRa.Builder.Core.Model;

namespace QuabeRa.Core.Builder
{
    public class BuilderSetup
    {
        private readonly Software software;

        #region Constructors and Destructors
        public BuilderSetup(Software software)
        {
            this.software = software;
        }
        #endregion

        #region Custom Code
        // Create software installation: the program folder's files and a ClientConfiguration.xml for this software
        public void BuildSetup()
        {
            string programFolder = AppDomain.CurrentDomain.BaseDirectory;
            string setupFolder = Path.Combine(programFolder, "Setup", string.Format("TSbuilder_{0}", software.Oid));
            // Clearing any earlier folder first keeps File.Copy, which is called without
            // overwrite, from failing on existing files.
            if (Directory.Exists(setupFolder))
                Directory.Delete(setupFolder, true);
            Directory.CreateDirectory(setupFolder);
            // GetFiles is top-level only, so subfolders such as Setup itself are not copied into
            // the new setup.
            foreach (string file in Directory.GetFiles(programFolder))
                File.Copy(file, Path.Combine(setupFolder, Path.GetFileName(file)));

            ClientConfiguration config = new ClientConfiguration();
            config.SoftwareID = software.Oid;
            // Taken from static process state, not from the Software record.
            config.SoftwareName = SoftwareSingleton.SoftwareName;
            using (StreamWriter writer = new StreamWriter(Path.Combine(setupFolder, "ClientConfiguration.xml")))
                new XmlSerializer(typeof(ClientConfiguration)).Serialize(writer, config);
        }
        #endregion
    }
}
