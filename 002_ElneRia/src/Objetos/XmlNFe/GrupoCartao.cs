/*
 * Holds a payment's card data as XML child elements; IsNullable false means a null string is left
 * out rather than written as nil.
 */
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe {

    public class GrupoCartao {
        public string tpIntegra { get; set; }

        [XmlElement(IsNullable = false)]
        public string CNPJ { get; set; }

        [XmlElement(IsNullable = false)]
        public string tBand { get; set; }

        [XmlElement(IsNullable = false)]
        public string cAut { get; set; }
    }
}
