/*
 * evento element carrying the versao attribute, a cancellation infEvento and a Signature element
 * in the xmldsig namespace.
 */
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
    [XmlRoot("evento", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class Evento
    {
        [XmlAttribute("versao")]
        public string versao { get; set; }
        public InformacoesCancelamento infEvento { get; set; }        
        [XmlElement(Namespace = "http://www.w3.org/2000/09/xmldsig#")]
        public Signature Signature { get; set; }

        /// <summary>
        /// This parameterless constructor lets XmlSerializer create the object when reading.
        /// </summary>
        public Evento()
        {
        }

        public Evento(string versao)
        {
            this.versao = versao;
        }   
    }
}
