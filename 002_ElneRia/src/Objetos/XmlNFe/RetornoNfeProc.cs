/*
 * Maps nfeProc: a versao attribute, the NFe itself, and its protNFe element, which is deserialized
 * into protocoloRetorno.
 */
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
    [XmlRoot("nfeProc")]
    public class RetornoNfeProc
    {
        /// <remarks/>
        [XmlAttribute("versao")]
        public string versao { get; set; }

        /// <remarks/>
        public Nfe NFe { get; set; }

        /// <remarks/>
        [XmlElement("protNFe")]
        public RetornoProtocolo protocoloRetorno { get; set; }
    }
}
