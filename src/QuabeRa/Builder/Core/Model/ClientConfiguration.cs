/*
 * Settings passed from the builder to an installed copy: BuilderSetup serializes them into
 * ClientConfiguration.xml, and ModelApplication reads them back for the software name.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using QuabeRa.Core.Builder;

namespace QuabeRa.Builder.Core.Model
{
    public class ClientConfiguration
    {
        public int SoftwareID { get; set; }
        public SoftwareSingleton.SoftwareNameType SoftwareName { get; set; }

        // Reads ClientConfiguration.xml in the program's folder
        public static ClientConfiguration GetLocalConfigFile()
        {
            // Throws if the file is missing or not valid XML for this type.
            using (FileStream stream = File.OpenRead(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ClientConfiguration.xml")))
                return (ClientConfiguration)new XmlSerializer(typeof(ClientConfiguration)).Deserialize(stream);
        }
    }
}
