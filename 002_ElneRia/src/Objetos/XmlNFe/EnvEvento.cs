/*
 * Root envEvento element, in the namespace declared on XmlRoot, that wraps one evento for sending.
 */
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
    [XmlRoot("envEvento", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class EnvEvento
    {
        [XmlAttribute("versao")]
        public string versao { get; set; }
        public string idLote { get; set; }
        public string indSinc { get; set; }
        public Evento evento { get; set; }
        /// <summary>
        /// XmlSerializer needs this empty constructor when reading.
        /// </summary>
        public EnvEvento()
        {
        }

        /// <summary>
        /// Sets versao and sets idLote to "1". indSinc stays null, so it is left out when written.
        /// </summary>
        public EnvEvento(string versao)
        {
            this.versao = versao;
            this.idLote = "1";
        }
    }
}
