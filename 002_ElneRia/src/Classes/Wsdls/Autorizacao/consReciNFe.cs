/*
 * Serializable receipt query carrying version, environment and receipt number, plus an extension
 * that renders it as an XML string.
 */
using ElneRia.Enums;
using ElneRia.Utils;
using System.Xml.Serialization;

namespace ElneRia.Classes.Wsdls.Autorizacao
{
    /// <summary>
    /// Query of an authorization lot by its receipt number.
    /// </summary>
    [XmlRoot("consReciNFe", Namespace = "http://www.portalfiscal.inf.br/nfe")]
    public class consReciNFe
    {
        /// <summary>
        /// Emitted as an attribute of the root; tpAmb and nRec become child elements.
        /// </summary>
        [XmlAttribute]
        public string versao { get; set; }

        public TipoAmbiente tpAmb { get; set; }

        public string nRec { get; set; }
    }

    public static class ExtconsReciNFe
    {
        /// <summary>
        /// Delegates the whole rendering to FuncoesXml.
        /// </summary>
        public static string ObterXmlString(this consReciNFe pedRecibo)
        {
            return FuncoesXml.ClasseParaXmlString(pedRecibo);
        }
    }
}
