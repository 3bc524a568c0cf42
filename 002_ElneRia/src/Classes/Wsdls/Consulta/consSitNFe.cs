using ElneRia.Enums;
using ElneRia.Utils;
using System.Xml.Serialization;

namespace ElneRia.Classes.Wsdls.Consulta
{
    /// <summary>
    /// Protocol query of one note by its key; xServ is always CONSULTAR.
    /// </summary>
    [XmlRoot("consSitNFe", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class consSitNFe
    {
        [XmlAttribute]
        public string versao { get; set; }

        public TipoAmbiente tpAmb { get; set; }

        public string xServ { get; set; } = "CONSULTAR";

        public string chNFe { get; set; }
    }

    public static class ExtconsSitNFe
    {
        public static string ObterXmlString(this consSitNFe pedConsulta)
        {
            return FuncoesXml.ClasseParaXmlString(pedConsulta);
        }
    }
}
