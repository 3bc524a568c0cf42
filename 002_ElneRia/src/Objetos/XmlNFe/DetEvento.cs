/*
 * detEvento element with a versao attribute. New instances start with descEvento set to
 * "Cancelamento", leaving nProt and xJust for the caller.
 */
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
    [XmlRoot("detEvento")]
    public class DetEvento
    {
        [XmlAttribute("versao")]
        public string versao { get; set; }
        public string descEvento { get; set; }
        public string nProt { get; set; }
        public string xJust { get; set; }
        public DetEvento()
        {
            this.descEvento = "Cancelamento";
        }
    }
}
