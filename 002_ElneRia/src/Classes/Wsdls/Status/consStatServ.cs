using ElneRia.Enums;
using System.Xml.Serialization;

namespace ElneRia.Classes.Wsdls.Status
{
    /// <summary>
    /// Status request of the NF-e layout; xServ is always STATUS.
    /// </summary>
    [XmlRoot("consStatServ", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class consStatServ
    {
        [XmlAttribute]
        public string versao { get; set; }

        public TipoAmbiente tpAmb { get; set; }

        public Estado cUF { get; set; }

        public string xServ { get; set; } = "STATUS";
    }
}
