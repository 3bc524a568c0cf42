/*
 * Wraps a single ICMS group, and XmlSerializer chooses its element name, such as ICMS00 or
 * ICMSSN101, from the runtime type of tributo.
 */
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe {
    public class ImpostoIcms {
        /// <summary>
        /// A type named for several codes still yields one element name: GrupoIcmsCst40_41_50 is
        /// always written as ICMS40, and GrupoIcmsCst102_103_300_400 as ICMSSN102.
        /// </summary>
        [XmlElement("ICMS00", typeof(GrupoIcmsCst00))]
        [XmlElement("ICMS10", typeof(GrupoIcmsCst10))]
        [XmlElement("ICMS20", typeof(GrupoIcmsCst20))]
        [XmlElement("ICMS30", typeof(GrupoIcmsCst30))]
        [XmlElement("ICMS40", typeof(GrupoIcmsCst40_41_50))]
        [XmlElement("ICMS51", typeof(GrupoIcmsCst51))]
        [XmlElement("ICMS60", typeof(GrupoIcmsCst60))]
        [XmlElement("ICMS70", typeof(GrupoIcmsCst70))]
        [XmlElement("ICMS90", typeof(GrupoIcmsCst90))]
        [XmlElement("ICMSPart", typeof(GrupoIcmsPartilhado))]
        [XmlElement("ICMSSN101", typeof(GrupoIcmsCst101))]
        [XmlElement("ICMSSN102", typeof(GrupoIcmsCst102_103_300_400))]
        [XmlElement("ICMSSN201", typeof(GrupoIcmsCst201))]
        [XmlElement("ICMSSN202", typeof(GrupoIcmsCst202_203))]
        [XmlElement("ICMSSN500", typeof(GrupoIcmsCst500))]
        [XmlElement("ICMSSN900", typeof(GrupoIcmsCst900))]
        [XmlElement("ICMSST", typeof(GrupoIcmsRepasseSubstituicao))]
        public object tributo { get; set; }

        public ImpostoIcms() { }

        public ImpostoIcms(object imposto) {
            this.tributo = imposto;
        }
    }
}
