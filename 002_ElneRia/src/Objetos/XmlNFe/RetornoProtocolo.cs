/*
 * Maps protNFe: versao is read as an xs:token attribute, and infProt holds the protocol data.
 */
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
    [XmlRoot("protNFe")]
    public class RetornoProtocolo
    {
        /// <remarks/>
        [XmlAttribute(DataType = "token")]
        public string versao { get; set; }

        /// <remarks/>
        public InformacaoProtocolo infProt { get; set; }
    }
}
