/*
 * Maps retEvento: a versao attribute plus the infEvento group whose cStat and xMotivo
 * RetornoEventoServico reads.
 */
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
    [XmlRoot("retEvento")]
    public class RetEvento
    {
        /// <remarks/>
        [XmlAttribute("versao")]
        public string versao { get; set; }

        /// <remarks/>
        public InfEvento infEvento { get; set; }
    }
}
