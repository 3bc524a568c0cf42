/*
 * Returned-goods percentage and the returned IPI amount, as XML elements.
 */
namespace ElneRia.Objetos.XmlNFe {

    public class ImpostoDevolucao {
        public decimal pDevol { get; set; }
        public GrupoIpiDevolucao IPI { get; set; }
    }

    public class GrupoIpiDevolucao {
        public decimal vIPIDevol { get; set; }
    }
}
