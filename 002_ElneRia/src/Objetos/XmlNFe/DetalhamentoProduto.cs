/*
 * One item of the note: nItem is written as an attribute, while prod, imposto, impostoDevol and
 * infAdProd are written as child elements.
 */
using System.Xml;
using System.Xml.Serialization;

namespace ElneRia.Objetos.XmlNFe
{
    public class DetalhamentoProduto
    {
        [XmlAttribute]
        public int nItem { get; set; }
        public Produto prod { get; set; }
        public TributosProduto imposto { get; set; }
        public ImpostoDevolucao impostoDevol { get; set; }
        public string infAdProd { get; set; }
    }
}
