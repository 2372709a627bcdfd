using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace TV_Program
{
    public class FEServerConfig
    {
        /// <summary>
        /// Private constructor: only the static members are meant to be used.
        /// </summary>
        private FEServerConfig() { }
        public static void CreateSettings(object o)
        {
            // Uses the runtime type of o, so the XML root matches what was passed.
            XmlSerializer xmlSerializer = new XmlSerializer(o.GetType());
            // Overwrites config.xml beside the executable.
            StreamWriter streamWriter = new StreamWriter(Application.StartupPath + "\\" + "config.xml");
            xmlSerializer.Serialize(streamWriter, o);
            streamWriter.Close();
        }
        public static void LoadSettings(ref Options o)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(Options));
            // FileMode.Open throws if config.xml does not exist yet.
            // Replaces the caller's whole value through ref. The file is closed also when it does
            // not deserialize.
            using (FileStream fs = new FileStream(Application.StartupPath + "\\" + "config.xml", FileMode.Open))
                o = (Options)xmlSerializer.Deserialize(fs);
        }
    }
}
