/*
 * Maps the inutNFe request root in the portal namespace. The constructor presets the version and
 * an empty infInut so the caller only fills in its fields. Signature is written in the xmldsig
 * namespace.
 */
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
    [XmlRootAttribute(ElementName = "inutNFe", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class InutNFe
    {
        /// <remarks/>
        [XmlAttribute("versao")]
        public string versao { get; set; }

        public InutNFe()
        {
            // This is only the default; overwriting it before serializing changes the versao
            // attribute that is written.
            this.versao = "3.10";
            this.infInut = new InfInut();
        }

        /// <remarks/>
        public InfInut infInut { get; set; }

        /// <remarks/>
        [XmlElement(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
        public Signature Signature { get; set; }
    }
}
