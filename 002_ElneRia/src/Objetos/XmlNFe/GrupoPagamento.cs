/*
 * One payment entry: type code, amount and optional card details.
 */
namespace ElneRia.Objetos.XmlNFe {
    public class GrupoPagamento {
        public string tPag { get; set; }
        public decimal vPag { get; set; }
        public GrupoCartao card { get; set; }
    }
}
