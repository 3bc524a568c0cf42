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
    /// avulsa: the tax office that issued a note for a taxpayer; nothing reads its fields.
    /// </summary>
    public class FiscoEmitente
    {
    }
}
