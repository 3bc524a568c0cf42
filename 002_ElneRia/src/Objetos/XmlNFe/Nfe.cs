using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
    /// <summary>
    /// The NFe element; the namespace comes from the enclosing element (enviNFe) when there is one.
    /// </summary>
    [XmlRoot("NFe")]
    public class Nfe
    {
        /// <remarks/>
        public Informacoes infNFe { get; set; }
    }

    /// <summary>
    /// infProt of the authorization protocol.
    /// </summary>
    public class InformacaoProtocolo
    {
        /// <remarks/>
        public string chNFe { get; set; }

        /// <remarks/>
        public string nProt { get; set; }

        /// <remarks/>
        public string xMsg { get; set; }
    }

    /// <summary>
    /// avulsa: the tax office that issued a note for a taxpayer.
    /// </summary>
    public class FiscoEmitente
    {
        public string CNPJ { get; set; }
        public string xOrgao { get; set; }
        public string matr { get; set; }
        public string xAgente { get; set; }
        public string fone { get; set; }
        public string UF { get; set; }
        public string nDAR { get; set; }
        public string dEmi { get; set; }
        public decimal vDAR { get; set; }
        public string repEmi { get; set; }
        public string dPag { get; set; }
    }
}
